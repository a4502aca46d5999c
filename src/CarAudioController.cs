/*
 * Drives an engine loop sound's pitch from the throttle state of the CarController on the
 * "Maincar" object. Setup happens only when this object is itself tagged "Maincar". It runs in
 * Start and again through AudioControl. Each frame the pitch rises by 0.01 while gas counts and
 * falls by 0.02 otherwise.
 */
using UnityEngine;

public class CarAudioController : MonoBehaviour {
    #region Variable Share
    public AudioClip Reversesound;
    public AudioClip breaksound;
    public AudioClip accelerationsound;
    public AudioClip caridle;
    public AudioSource carIdle_audio ;
    public AudioSource race_break_audio;
    CarController carscript;
    void Start ()
    {
        if (tag == "Maincar")
        {
            carscript = (CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController");
            carIdle_audio.clip = caridle;
            carIdle_audio.playOnAwake = true;
            carIdle_audio.loop = true;
        }
    }
    #endregion

    // Update is called once per frame
    void Update ()
    {
        // Stays null on objects not tagged "Maincar", so Update does nothing there.
        if (carscript != null)
        {
            // Gas in reverse always counts; in forward gear it counts only without brakes.
            if ((carscript.isForwardGear && carscript.apply_gas && !carscript.apply_brakes) || (carscript.apply_gas && !carscript.isForwardGear))
            {
                if (!carIdle_audio.isPlaying)
                {
                    carIdle_audio.Play();
                }
                // Tested before adding, so the pitch settles just above 1.4. At 1.40 it passes and
                // becomes 1.41, then stops.
                if (carIdle_audio.pitch <= 1.4f)
                {
                    carIdle_audio.pitch += 0.01f;
                }
            }
            else if(!carscript.apply_gas || (!carscript.apply_gas && !carscript.isForwardGear))
            {
                if (carIdle_audio.pitch >= 0.6f)
                {
                    carIdle_audio.pitch -= 0.02f;
                }
            }
            
        }

        
    }
    /// <summary>
    /// Repeats Start's setup so the sound can be re-bound to whatever object carries "Maincar"
    /// after a vehicle swap.
    /// </summary>
    public void AudioControl()
    {
        if (tag == "Maincar")
        {
            carscript = (CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController");
            carIdle_audio.clip = caridle;
            carIdle_audio.playOnAwake = true;
            carIdle_audio.loop = true;
        }
    }
}
