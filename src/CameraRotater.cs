/*
 * Turns the camera toward one of four targets. Rotation picks a pair and a direction, and Update
 * eases toward that target every frame. When a turn starts, the static
 * gameController.rotationIsOff is held for half a second, and DocumentsButton checks it.
 */
using UnityEngine;

public class CameraRotater : MonoBehaviour
{

    bool forwards;
    bool backwards;
    public float speed = 3f;
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    Transform Targ1, Targ2;

    /// <summary>
    /// whichOne 0 turns towards the first target of a pair and 1 towards the second; pair picks
    /// pair 1-2 or pair 3-4. Other values keep the previous choice.
    /// </summary>
    public void Rotation(int whichOne, int pair)
    {
        // ButtonIsOn clears this 0.5 seconds later via Invoke, which runs on scaled time and so
        // waits out a pause.
        gameController.rotationIsOff = true;

        if (pair == 0)
        {
            Targ1 = target1;
            Targ2 = target2;
        }
        else if (pair == 1)
        {
            Targ1 = target3;
            Targ2 = target4;
        }

        //for 0 - forwads, for 1 - backwards.
		if (whichOne == 0)
		{
            forwards = true;
            backwards = false;
		}
        else if (whichOne == 1)
		{
            backwards = true;
            forwards = false;
		}

        Invoke("ButtonIsOn", 0.5f);
    }

    void Update()
    {
        if (forwards)
        {
            var lookRotation = Quaternion.LookRotation(Targ1.position - transform.position);
            // Lerp with t = deltaTime * speed eases in: at speed 3 and 60 fps, t is 0.05, so each
            // frame closes 5% of the remaining angle.
            transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * speed);

        }

        else if (backwards)
        {
            var lookRotation = Quaternion.LookRotation(Targ2.position - transform.position);
            transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * speed);
        }
    }
    void ButtonIsOn()
    {
        gameController.rotationIsOff = false;
    }

}
