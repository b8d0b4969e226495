/*
 * When the car enters a trigger tagged "Park", this takes driving control away from the RCC
 * controller and stops the car. It then acts on the trigger's name through the Episode2_Manager
 * singleton: the hospital spot plays the EnteringHospital cutscene, "Home" completes the level,
 * and "Stop" plays the player's exit cutscene and turns on objects for some levels. CarBabiesFalse
 * separately hides the carBabies object.
 */
using UnityEngine;

public class CarConditioner_Ep2 : MonoBehaviour
{
    public Transform sitPoint, sitPoint2;
    public Transform carEnterPoint;
    public Transform carBabies;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Park")
        {
            GetComponent<RCC_CarControllerV3>().canControl = false;
            // Control was just removed, so zeroing velocity keeps the car from coasting past the
            // spot.
            GetComponent<Rigidbody>().velocity = Vector3.zero;

            if (col.gameObject.name == "Hospital_Lvl1")
            {
                Episode2_Manager.instance.timeline_Cntrler.Cutscene = Cutscene.EnteringHospital;
                Episode2_Manager.instance.timeline_Cntrler.Play();
            }
            else if (col.gameObject.name == "Home")
            {
                Episode2_Manager.instance.LevelCompletefunction();
            }
            else if (col.gameObject.name == "Stop")
            {
                Episode2_Manager.instance.timeline_Cntrler.Cutscene = Cutscene.ExitCar_Player;
                Episode2_Manager.instance.timeline_Cntrler.Play();

                // Hiding the Stop trigger keeps this branch from running twice if the car enters
                // it again.
                col.gameObject.SetActive(false);
                carEnterPoint.gameObject.SetActive(false);

                //Collect Vitamins
                if(Episode2_Manager.instance.currentLvl == 3)
                {
                    // Child index 5 is tied to the order of the level's children in the scene.
                    Episode2_Manager.instance.levels.GetChild(Episode2_Manager.instance.currentLvl).GetChild(5).gameObject.SetActive(true);
                }
                
                //Feeding Babies
                if ( Episode2_Manager.instance.currentLvl == 7 || Episode2_Manager.instance.currentLvl == 8)
                {
                    //Load Push Babies
                    Episode2_Manager.instance.levels.GetChild(Episode2_Manager.instance.currentLvl).GetChild(3).gameObject.SetActive(true);

                    //Enable Pram Player
                    Episode2_Manager.instance.player.GetComponent<Player_Ep2_Conditioner>().pram.SetActive(true);
                    Episode2_Manager.instance.player.GetComponent<Animator>().SetBool("isWalker", true);

                    // Only level 8 also switches the pram babies to their sad state.
                    if (Episode2_Manager.instance.currentLvl == 8)
                        Episode2_Manager.instance.PramBabies_Sad();
                }
            }
        }
    }

    public void CarBabiesFalse()
    {
        carBabies.gameObject.SetActive(false);
    }
}
