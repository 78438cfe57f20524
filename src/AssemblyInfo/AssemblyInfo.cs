using System.Reflection;
using AssemblyInfo;

[assembly: AssemblyCompany(ProductInfo.Company)]
[assembly: AssemblyProduct(ProductInfo.Product)]
[assembly: AssemblyCopyright(ProductInfo.Copyright)]
[assembly: AssemblyVersion(ProductInfo.AssemblyVersion)]
[assembly: AssemblyFileVersion(ProductInfo.FileVersion)]
[assembly: Version(ProductInfo.AssemblyVersion)]
