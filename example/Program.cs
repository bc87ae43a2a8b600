// Example host: does the part of the maker's runtime that loads the services and calls them, for one
// service method named on the command line with its arguments.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using VALRELIO.Org.CommonlyUsedUser.Services;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataService;

namespace VALRELIO.Org.CommonlyUsedUser.Example
{
    /// <summary>
    /// Runs one service method chosen on the command line: for example "AddGroup 42 mail Friends 0
    /// 1" names the method and gives its five arguments as text.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The default data source has to be open before any service is reached; CUU_DATABASE
            // picks the file, otherwise commonly-used-users.db in the working directory.
            DataSources.Open(Environment.GetEnvironmentVariable("CUU_DATABASE") ?? "commonly-used-users.db");
            // The method is matched by name only, across the interfaces of the services' assembly,
            // so with two methods of one name the first one found is used.
            MethodInfo method = typeof(ICommonlyUsedUserService).Assembly.GetTypes()
                .Where(type => type.IsInterface)
                .SelectMany(type => type.GetMethods())
                .FirstOrDefault(candidate => args.Length > 0 && candidate.Name == args[0]);
            // args[0] is the method name, so a method with n parameters needs n + 1 arguments;
            // exit code 2 marks a usage error.
            if (method == null || method.GetParameters().Length != args.Length - 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- METHOD ARGUMENT... (a method of the service interfaces in src/Services)");
                return 2;
            }
            // GetService<T> is generic, so it is closed over the method's declaring interface by
            // reflection.
            object service = typeof(ServiceFactory).GetMethod(nameof(ServiceFactory.GetService)).MakeGenericMethod(method.DeclaringType).Invoke(null, null);
            // Each text is converted to its parameter's type with the invariant culture; text that
            // does not parse throws here, outside the try.
            object[] arguments = method.GetParameters()
                .Select((parameter, i) => Convert.ChangeType(args[i + 1], parameter.ParameterType, CultureInfo.InvariantCulture))
                .ToArray();
            object result;
            try
            {
                result = method.Invoke(service, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps what the service throws, so only the inner message is printed, with
                // exit code 1.
                Console.Error.WriteLine(e.InnerException.Message);
                return 1;
            }
            if (result is Array entities)
            {
                foreach (object entity in entities)
                {
                    // DeclaredOnly leaves out inherited properties, so only the entity's own
                    // primitive and string properties print, as Name=value.
                    Console.WriteLine(string.Join(" ", entity.GetType()
                        .GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(property => property.PropertyType.IsPrimitive || property.PropertyType == typeof(string))
                        .Select(property => property.Name + "=" + property.GetValue(entity))));
                }
            }
            else
            {
                Console.WriteLine(result);
            }
            return 0;
        }
    }
}
