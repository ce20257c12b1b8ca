// Stands in for namespaces of the Windows Phone SDK that the game's files import and use nothing
// from: one empty type each, so that the using lines compile.
namespace System.Windows.Ink
{
    public class Stroke { }
}

namespace System.Windows.Media
{
    public class Brush { }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard { }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide { }
}

namespace Microsoft.Xna.Framework.Media
{
    public static class MediaPlayer { }
}

namespace Microsoft.Xna.Framework.Input.Touch
{
    public static class TouchPanel { }
}
