/// <summary>
/// Step kinds numbered from Wait at zero through Fail at eleven.
/// </summary>
public enum StepType
{
    Wait=0,
    Shuffling,
    Matching,
    TimeBomb,
    IceCream,
    ConveyerBelt,
    Chameleon,

    BearJump,
    BearSpawn,
    Mission,
    Clear,
    Fail
}
