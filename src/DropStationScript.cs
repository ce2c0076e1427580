/*
 * Runs a passenger drop at a station trigger. When the Player enters, a prompt appears and the
 * progress circle resets. While the Player stays at speed 2 or below, the circle fills by 0.01 per
 * trigger stay. When it is full, the UI hides, the rotation slider moves to 180, isArrived is set,
 * the particles stop, the map marker is deactivated, and the station counter, level points and
 * passenger count are credited. Leaving resets the prompt, circle, slider and once flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class DropStationScript : MonoBehaviour
{
    public UILabel informationLabel;
    public UISprite dropSprite;
    public UISprite fillingCircle;
    public int stationSoldiers;
    public Slider rotationSlider;
    public GameObject stopParticles;
    public bool isArrived;
    bool once;

    void Start ()
	{

    }

	void Update ()
	{
        
    }

    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player") {
            informationLabel.enabled = true;
            informationLabel.text = "Stop Here";
            
            fillingCircle.fillAmount = 0;
        }
    }
    public void OnTriggerStay(Collider col)
    {
        
        // The speed is read from the colliding Player's own car controller.
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<RCCCarControllerV2>().speed <= 2f) {
            dropSprite.enabled = true;
            fillingCircle.enabled = true;
            // About 100 low-speed trigger stays are needed to reach a full circle.
            fillingCircle.fillAmount += 0.01f;

            if (fillingCircle.fillAmount == 1) {
              
                dropSprite.enabled = false;
                fillingCircle.enabled = false;
                informationLabel.text = string.Empty;
    
                rotationSlider.value = 180f;
                isArrived = true;
                stopParticles.SetActive(false);
                GetComponent<MapMarker>().isActive=false;
                // once blocks repeated scoring while the player lingers after the circle fills. It
                // is cleared only in OnTriggerExit, so leaving and returning can score again.
                if (!once) {
                    StationArray.counter++;
                    General.levelPoints += 100;
                    General.passengercounters += stationSoldiers;
                    once = true;
                }
            }
        }
    }

    public void OnTriggerExit(Collider col)
    {
		if (col.gameObject.tag == "Player") {
            informationLabel.enabled = false;
            informationLabel.text = string.Empty;
            // Resetting the fill means a partly completed drop must restart from zero after
            // leaving.
            fillingCircle.fillAmount = 0;
            rotationSlider.value = 0f;
            once = false;
        }
    }
}
