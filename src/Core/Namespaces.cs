// Namespaces that the module imports but takes no type from.
namespace Welririx.Core.Collections { }
namespace Welririx.Core.Metadata { }
namespace Welririx.Core.Data.Delegates { }
namespace Welririx.Core.Utils { }
namespace Welririx.Core.Interfaces { }
namespace Welririx.Core.Query { }
namespace Welririx.Core.Data.Loading { }
namespace Welririx.Core.Data.TableDef { }
namespace Welririx.Core.Common { }
namespace Welririx.Core.ExceptionManagement { }
namespace Welririx.Core.Logging { }
namespace Welririx.Core.Utilities { }
namespace Welririx.Core.Data.Query { }
namespace Welririx.Core.Data.Update { }
namespace Welririx.Core.Exceptions { }
