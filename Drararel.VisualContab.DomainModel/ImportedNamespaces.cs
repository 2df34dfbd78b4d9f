// Namespaces that the domain files import but that hold no types of their own. An empty
// declaration makes each of them exist inside this compilation, so the imports resolve.
namespace Drararel.Framework.Core.Extensoes { }
namespace Drararel.VisualContab.Domain.Empresas { }
namespace Drararel.VisualContab.Domain.Pessoas { }
namespace Drararel.VisualContab.DomainModel.Interfaces { }
namespace Drararel.VisualContab.DomainModel.Reinf.Base { }
namespace Drararel.VisualContab.DomainModel.eSocial.ValuesObjects { }
namespace Drararel.VisualContab.DomainModel.eSocial.ILawBeyond { }
