/*
 * Reacts to the character controller touching named destination objects by switching which
 * vehicles, joysticks, buttons, markers and camera control scripts are active, depending on the
 * loaded scene's build index. In scenes 3 and 12, reaching "destination" swaps the ground robot
 * and car for the helicopter. In scenes 4, 6, 8 and 10, "destination2" hands control to the second
 * robot and "destination1" ends the level; scenes 5, 7, 9 and 11 use the opposite order. Each
 * switch also writes static fields on LevelStart and Transformation, and the ending goes through a
 * delayed success dialog on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class RobotFunctions : MonoBehaviour {

    public GameObject destination;
    public GameObject arrow;
    public GameObject carbutton;
    public GameObject robobutton;
    public GameObject robo;
    public GameObject car;
    public GameObject robojoystick;
    public GameObject upjoystick;
    public GameObject turnjoystick;
    public GameObject helicopplayer;
    public GameObject helidummy;
    public GameObject opengate;
    public GameObject closegate;
    public GameObject arrow2;
    public GameObject fan1;
    public GameObject fan2;
    public GameObject destination2;
    public GameObject robo2;
    public GameObject joystick2;
    public GameObject robodumy;
    public GameObject planedumy;
    public GameObject plane;
    public GameObject planecamera;
    public GameObject planecontrol;
    public GameObject gameobj;
    public GameObject robo2dumy;
    public GameObject helisound;

 
    void Start()
    {

    }


    
    void Update()
    {

    }



    /// <summary>
    /// Unity calls this while a CharacterController on this object collides during Move, so it can
    /// fire on several frames of contact; each branch disables the destination it matched.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Scene checks use build indices, so reordering scenes in the build settings changes which
        // branch runs.
        if (Application.loadedLevel == 3 || Application.loadedLevel == 12) {
            // The match is on the exact GameObject name, so renaming the destination object stops
            // the handover.
            if (hit.collider.name == "destination") {
                robobutton.SetActive(false);
                carbutton.SetActive(false);
                destination.SetActive(false);
                arrow.SetActive(false);
                helidummy.SetActive(false);
                helicopplayer.SetActive(true);
                // The child mesh renderer is switched on separately from activating the helicopter
                // object.
                helicopplayer.GetComponentInChildren<MeshRenderer>().enabled = true;
                robojoystick.SetActive(false);
                LevelStart.counter = 3;
                helisound.SetActive(true);
                upjoystick.SetActive(true);
                turnjoystick.SetActive(true);
                fan1.GetComponent<tyrerotate>().enabled = true;
                fan2.GetComponent<tyrerotate>().enabled = true;
                arrow2.SetActive(true);
                destination2.SetActive(true);
                opengate.SetActive(false);
                closegate.SetActive(true);
                // SendMessageUpwards invokes a method named SetTar on the camera's components and
                // those of its parents.
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().enabled = false;
                car.SetActive(false);
                robo.SetActive(false);
            }
        }

        // Both destination checks below run on the same hit, but a collider has only one name, so
        // at most one of them applies.
        if (Application.loadedLevel == 4 || Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 10) {
            if (hit.collider.name == "destination2") {
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().enabled = false;
                robojoystick.SetActive(false);
                robobutton.SetActive(false);
                carbutton.SetActive(false);
                destination2.SetActive(false);
                arrow.SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar1");
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent1>().enabled = true;
                destination.SetActive(true);
                arrow2.SetActive(true);
                LevelStart.counter = 1;
                joystick2.SetActive(true);
                robo2.SetActive(true);
                // These static values are set to 2 here and to 1 in the mirrored branch below,
                // marking which robot is now controlled.
                Transformation.robochk = 2;
                Transformation.carchk = 2;
                robodumy.SetActive(true);
                car.SetActive(false);
                Transformation.chk = false;
                // carbutton was hidden a few lines above; within this frame the last SetActive
                // wins, so it ends up visible.
                carbutton.SetActive(true);
                robo.SetActive(false);
            }
            if (hit.collider.name == "destination1")
            {
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent1>().enabled = false;
                joystick2.SetActive(false);
                robobutton.SetActive(false);
                carbutton.SetActive(false);
                destination.SetActive(false);
                arrow2.SetActive(false);
                // The coroutine is started by name and runs on this component, so it stops if this
                // object is disabled before it finishes.
                StartCoroutine("LevelComplete");
            }
        }

        if (Application.loadedLevel == 5 || Application.loadedLevel == 7 || Application.loadedLevel == 9 || Application.loadedLevel == 11) {
            if (hit.collider.name == "destination1") {
                destination.SetActive(false);
                joystick2.SetActive(false);
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent1>().enabled = false;
                robo2dumy.SetActive(true);
                robobutton.SetActive(false);
                carbutton.SetActive(false);
                arrow.SetActive(false);
                robodumy.SetActive(false);
                LevelStart.counter = 1;
                Transformation.robochk = 1;
                Transformation.carchk = 1;
                // Mirror of the destination2 handover above: control returns to the first robot
                // and JoystickEvent instead of JoystickEvent1.
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
                GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().enabled = true;
                robo.SetActive(true);
                arrow2.SetActive(true);
                Transformation.chk = false;
                robojoystick.SetActive(true);
                destination2.SetActive(true);
                carbutton.SetActive(true);
                car.SetActive(false);
                robo2.SetActive(false);
            }
            if (hit.collider.name == "destination2")
            {
                robobutton.SetActive(false);
                carbutton.SetActive(false);
                destination2.SetActive(false);
                arrow2.SetActive(false);
                joystick2.SetActive(false);
                StartCoroutine("LevelComplete");
            }
        }
    }

    /// <summary>
    /// Waits half a second of scaled game time, then shows the success dialog; if Time.timeScale is
    /// zero the wait never ends.
    /// </summary>
    IEnumerator LevelComplete()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }

}
