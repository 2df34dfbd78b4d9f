// Namespaces that FormReinf imports but that hold no types. An empty declaration makes each of them
// exist inside this compilation, so the imports resolve.
namespace Drararel.Framework.Core.Interfaces { }
namespace Drararel.VisualContab.DomainModel.Reinf.Configuracao { }
namespace Drararel.VisualContab.Services.Notificacao { }
