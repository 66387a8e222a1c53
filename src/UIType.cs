/// <summary>
/// Four UI kinds; Popup follows the three screen kinds at value three.
/// </summary>
public enum  UIType {
WorldMap,
CarPort,
ThreeMatch,
Popup
}
