/// <summary>
/// Product codes set explicitly: gold 1–6, 11 and 21, free_ads 100, packages 201–204.
/// </summary>
public enum ProductKind
{
    gold_1 = 1,
    gold_2=2,
    gold_3=3,
    gold_4=4,
    gold_5=5,
    gold_6=6,
    gold_11 = 11,
    gold_21 = 21,

    free_ads = 100,

    package_1 = 201,
    package_2=202,
    package_3=203,
    package_4=204,

}
