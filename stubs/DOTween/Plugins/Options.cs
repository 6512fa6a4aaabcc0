// Stand-in for DOTween's plug-in option types (DG.Tweening.Plugins.Options): they only name the
// kind of a tween here.
namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions
    {
    }

    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct ColorOptions
    {
    }

    public struct PathOptions
    {
    }
}
