// Stand-in for the tween library (DG.Tweening): MainMenue imports the namespace and calls nothing in it.
// A namespace exists in a built library only through a type, hence the one empty class.
namespace DG.Tweening
{
    internal static class NamespaceHolder { }
}
