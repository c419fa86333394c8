namespace Mp.ConfigData
{
}

namespace Mp.Mail
{
}

namespace Mp.Pvp
{
}

namespace UnityEngine.UIElements
{
}

namespace PokerVang
{
}

namespace SgkCore
{
}

namespace WingmanConstant
{
}

namespace BriveTro.LobbySystem
{
}

namespace UnityEngine.UI
{
}

namespace SgkUbhObjectPool
{
}

namespace Stamina
{
}

namespace SW
{
}

namespace FibonacciHeap
{
}

namespace DarkTonic.MasterAudio
{
}

namespace DG.Tweening.Core
{
}

namespace UnityEngine.Playables
{
}

namespace skn
{
}

namespace Dover
{
}

namespace DoozyUI
{
}

namespace Firebase.RemoteConfig
{
}

namespace Lean.Common
{
}

namespace ManageGame
{
}

namespace DG.Tweening.Plugins.Options
{
}

namespace SRF
{
}

namespace CodeStage.AntiCheat.ObscuredTypes
{
}

namespace UnityEngine.Networking
{
}

namespace ZBase.UI
{
}

namespace BestHTTP
{
}
