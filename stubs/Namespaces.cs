// Stand-in: namespaces that src/ imports and uses nothing from (the Ookii.Dialogs package, the
// engine's networking module). Compiled into src/'s own assembly.
namespace Ookii.Dialogs { }
namespace UnityEngine.Networking { }
