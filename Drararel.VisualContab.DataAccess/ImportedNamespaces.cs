// Namespaces that the sources import but that hold no types.
namespace Drararel.Framework.Core.Paginacao { }
