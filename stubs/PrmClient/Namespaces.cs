// Stand-in for the rest of the host client's namespaces that the add-in's files import: each must exist, even where
// nothing of it is used yet, so each holds a placeholder until a type of the host lands in it.
namespace Neo.ApplicationFramework.Common { internal class Namespace { } }
namespace Neo.ApplicationFramework.Controls { internal class Namespace { } }
namespace Neo.ApplicationFramework.Interfaces { internal class Namespace { } }
namespace Neo.Core.Controls { internal class Namespace { } }
namespace Neo.Core.Proxy { internal class Namespace { } }
namespace Neo.Core.Resources { internal class Namespace { } }
namespace Neo.Core.Types { internal class Namespace { } }
namespace Neo.Core.Utilities { internal class Namespace { } }
namespace Neo.Framework { internal class Namespace { } }
namespace Neo.UI { internal class Namespace { } }
namespace Prm.BaseClass { internal class Namespace { } }
namespace iMedica.Framework.Common { internal class Namespace { } }
namespace iMedica.Framework.Configuration { internal class Namespace { } }
namespace iMedica.Framework.Context { internal class Namespace { } }
namespace iMedica.Framework.Data { internal class Namespace { } }
namespace iMedica.Framework.Security { internal class Namespace { } }
namespace iMedica.Prm.BusinessObject.CombinedObjects { internal class Namespace { } }
namespace iMedica.Prm.Client.Resources { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.BaseForms { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.Framework { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.PrmGeneralControls.Search { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.PrmSpecialDataControls { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.PrmSpecialFind { internal class Namespace { } }
namespace iMedica.Prm.Client.UI.TrackClaims { internal class Namespace { } }
namespace iMedica.Prm.Common.Enum { internal class Namespace { } }
namespace iMedica.Prm.Core { internal class Namespace { } }
