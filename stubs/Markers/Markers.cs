// Stand-ins for namespaces that the game's files import but use nothing from: one marker type each, so that the imports resolve.
namespace UniRx { internal class Marker { } }
namespace UniRx.Triggers { internal class Marker { } }
namespace Sirenix.OdinInspector { internal class Marker { } }
namespace Sirenix.Utilities { internal class Marker { } }
namespace MoreMountains.NiceVibrations { internal class Marker { } }
namespace Spine { internal class Marker { } }
namespace Spine.Unity { internal class Marker { } }
namespace Lean.Gui { internal class Marker { } }
namespace YooAsset { internal class Marker { } }
namespace TinyJson { internal class Marker { } }
namespace Cysharp.Threading.Tasks { internal class Marker { } }
namespace Coffee.UIExtensions { internal class Marker { } }
namespace DigitalRuby.LightningBolt { internal class Marker { } }
namespace ToolsDT { internal class Marker { } }
namespace MyPackageName { internal class Marker { } }
namespace FrameWork { internal class Marker { } }
namespace cfg { internal class Marker { } }
namespace viva { internal class Marker { } }
namespace LJFramework { internal class Marker { } }
namespace Framework.Audio { internal class Marker { } }
namespace HS { internal class Marker { } }
namespace BizModel { internal class Marker { } }
namespace CalvaNex { internal class Marker { } }
namespace Core.Ads { internal class Marker { } }
namespace CL.Ugui { internal class Marker { } }
namespace UnityEngine.Rendering { internal class Marker { } }
namespace UnityEngine.Assertions { internal class Marker { } }
namespace XLua { internal class Marker { } }
/// <summary>Imported with "using static" by the rank page, which uses none of its members.</summary>
public static class ServerType { }
