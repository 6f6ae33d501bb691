// Stand-in for the HOTween tween asset: BatMove, Coc and DuaMongTay import these two namespaces
// and call nothing in them, so they stay empty.
namespace Holoville.HOTween
{
}

namespace Holoville.HOTween.Plugins
{
}
