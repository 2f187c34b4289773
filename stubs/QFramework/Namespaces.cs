// Stand-in for QFramework's QF namespaces that the game imports and uses nothing from.
namespace QF { internal class Marker { } }
namespace QF.Extensions { internal class Marker { } }
namespace QF.Share { internal class Marker { } }
namespace QF.GraphDesigner { internal class Marker { } }
