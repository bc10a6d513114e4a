// Stand-in for the DOTween asset: Heli_Col imports the namespace and calls nothing of it.
namespace DG.Tweening { }
