// Stand-in for DOTween's DG.Tweening.Ease.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }
}
