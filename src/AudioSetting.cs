/*
 * Restores the saved on/off state of three audio mixer groups at startup. The flags "sfxCustomer",
 * "music" and "sfxOther" each default to 1, so sound stays on until a 0 is saved.
 */
using UnityEngine;
using UnityEngine.Audio;
using CodeStage.AntiCheat.ObscuredTypes;
public class AudioSetting : MonoBehaviour
{
    public AudioMixerSnapshot mainMixerActive;
    public AudioMixerSnapshot mainMixerMute;

    public AudioMixerSnapshot otherSfxMixerActive;
    public AudioMixerSnapshot otherSfxMixerMute;

    public AudioMixerSnapshot characterMixerActive;
    public AudioMixerSnapshot characterMixerMute;

    void Start()
    {
        if (ObscuredPrefs.GetInt("sfxCustomer", 1) == 0)
        {
            // Muting fades over one second and unmuting over 0.2 seconds; each group uses this
            // pattern.
            characterMixerMute.TransitionTo(1);
        }
        else
        {
            characterMixerActive.TransitionTo(.2f);
        }

        if (ObscuredPrefs.GetInt("music", 1) == 0)
        {
            mainMixerMute.TransitionTo(1);
        }
        else
        {
            mainMixerActive.TransitionTo(.2f);
        }

        if (ObscuredPrefs.GetInt("sfxOther", 1) == 0)
        {
            otherSfxMixerMute.TransitionTo(1);
        }
        else
        {

            otherSfxMixerActive.TransitionTo(.2f);
        }
    }
}
