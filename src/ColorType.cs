/// <summary>
/// None is 0 (no colour: obstacles, rainbow pieces). Rnd asks for one of the stage's appearing colours.
/// </summary>
public enum ColorType
{
    None,
    Red,
    Yellow,
    Green,
    Blue,
    Purple,
    Rnd
}
