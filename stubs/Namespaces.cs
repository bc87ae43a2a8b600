// Stand-in of the maker's runtime framework (VALRELIO.Runtime): namespaces that the generated files
// import but take nothing from. A namespace resolves across assemblies only while it holds a type.
namespace VALRELIO.Runtime.Core.Framework { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Core.Context { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Core.Helper { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataObject.Extensions { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.DataService.Common { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Biz { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Common { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Metadata { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Metadata.Common { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Metadata.Service { internal static class NamespaceMarker { } }
namespace VALRELIO.Runtime.Metadata.Attributes { internal static class NamespaceMarker { } }
