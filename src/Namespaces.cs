namespace Mp.ConfigData
{
}

namespace Mp.Mail
{
}

namespace Mp.Pvp
{
}

namespace DPUtils
{
}

namespace TCore
{
}

namespace UnityEngine.UIElements
{
}
