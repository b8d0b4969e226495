/// <summary>
/// Episode 2's cutscenes, one timeline each in TimelineController.
/// </summary>
public enum Cutscene
{
    Starting_Mom,
    MomLabour_Deleivery,
    Delevery2,
    EnteringHospital,
    BabiesCry_Lvl3Start,
    BabyCry_Lvl5Start,
    BabiesBath_Lvl6Start,
    Babies_Sick_Lvl9Start,
    EnterCar_Player,
    ExitCar_Player,
    Fridge,
    Oven,
    BabiesMilk,
    BabiesMilk_Sleep_Lvl9,
    BabyToys1,
    BabyToys2_Lvl5End,
    BabiesBath_Continue,
    BabisBath_2,
    BabiesBath3_Finished,
    Cooking,
    BabiesFood,
    Fade2
}
