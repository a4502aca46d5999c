// Stand-ins for packages that the scripts import and use nothing from: the TouchScript gestures, the
// DOTween tweens and the race server client. Their namespaces are declared empty.
namespace TouchScript.Gestures { }
namespace DG.Tweening { }
namespace RaceServer { }
