/*
 * Plays a random voice line for a customer and event without repeating any line until all of that
 * event's lines have played, and pauses or resumes the tool sounds. A voice line goes from
 * AssignAudioClip, which picks an unplayed clip and marks it, to the PlayCharacterAudioClip
 * coroutine, which shows the dialog box for the clip's length. The shared isPlaying flag and the
 * characterAudio source's own state let only one line play at a time. They also keep new lines out
 * until five seconds after the last one ends. Start stops the source on an object tagged
 * MainAudio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

    enum charchterEnum
    {
        Anita, AsgharAgha , Heydar , Khalafkar , Mirza , Nane , Nazar , PesarBache , Sosan , Syroos , Zan1 , Zan2
    }
    enum eventEnum
    {
        vorood, general, asabaniat, tashakor, tahvilsari, exit
    }
    public CoreController coreControll;
    public bool isPlaying;
    /// <summary>
    /// Indexed first by customer number and then by event number, in the order AssignAudioClip
    /// reads them.
    /// </summary>
    public List<CharacterAudio> audioList;
    public AudioSource click, characterAudio;
    [HideInInspector]public AudioSource mainAudio;
    public AudioSource[] tools;
    /// <summary>
    /// Filled by manageToolsSound(true) with each tool's playing state at pause time, so resume
    /// restarts only those; it needs at least as many entries as tools.
    /// </summary>
    [HideInInspector]public bool[] isPlayingTools;
   

    void Start()
    {
        for (int i = 0; i < tools.Length; i++)
        {
            tools[i].gameObject.SetActive(true);
        }
        characterAudio.gameObject.SetActive(true);
        mainAudio = GameObject.FindGameObjectWithTag("MainAudio").GetComponent<AudioSource>();
        mainAudio.Stop();
    }
    /// <summary>
    /// Requests are ignored while a line is playing or in its five-second tail. The disable flags
    /// mark clips already used in the current round.
    /// </summary>
    public void AssignAudioClip(int indexCustomer, int indexEvent, GameObject objDialogBox, float delay = 0)
    {
        if (!isPlaying && !characterAudio.isPlaying)
        {


            var countDisable = 0;
            for (int i = 0; i < audioList[indexCustomer].eventList[indexEvent].eventAudio.Count; i++)
            {
                if (audioList[indexCustomer].eventList[indexEvent].eventAudio[i].disable)
                {
                    countDisable++;
                }
            }
            // When every clip is marked, the round resets: all flags clear and this call plays
            // nothing, so the next call picks from the full set. This includes an empty list,
            // where both counts are zero. The do-while below relies on this branch to always have
            // a free clip.
            if (audioList[indexCustomer].eventList[indexEvent].eventAudio.Count == countDisable)
            {
                for (int i = 0; i < audioList[indexCustomer].eventList[indexEvent].eventAudio.Count; i++)
                {
                    audioList[indexCustomer].eventList[indexEvent].eventAudio[i].disable = false;
                }
            }
            else
            {
                int randomAudio;
                int lenghtAudio;
                // A random value in 1000–9999 modulo the clip count picks an index, retried until
                // that clip is unmarked; e.g. 5377 with 3 clips gives index 1.
                do
                {
                    randomAudio = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 10000));
                    lenghtAudio = audioList[indexCustomer].eventList[indexEvent].eventAudio.Count;
                }
                while (audioList[indexCustomer].eventList[indexEvent].eventAudio[randomAudio % lenghtAudio].disable);
                audioList[indexCustomer].eventList[indexEvent].eventAudio[randomAudio % lenghtAudio].disable = true;
                StartCoroutine(PlayCharacterAudioClip(objDialogBox, audioList[indexCustomer].eventList[indexEvent].eventAudio[randomAudio % lenghtAudio].audioClip, delay));
            }
        }
    }
    IEnumerator PlayCharacterAudioClip(GameObject objDialog, AudioClip audioClip, float delay)
    {

        if (!isPlaying && !characterAudio.isPlaying)
        {
            Debug.Log("play: " + isPlaying);
            // Set before the delay, so a line asked for during it does not play over this one.
            isPlaying = true;
            yield return new WaitForSeconds(delay);
            objDialog.gameObject.SetActive(true);
            characterAudio.Stop();
            characterAudio.clip = audioClip;
            characterAudio.Play();

            Debug.Log("yiled : " + audioClip.length);
            // Waits for the clip's length rather than polling the source, then stops it and hides
            // the dialog.
            yield return new WaitForSeconds(audioClip.length);
            Debug.Log("end yield");
            characterAudio.Stop();
            objDialog.gameObject.SetActive(false);
            // The flag stays set five more seconds, so the next line can start no sooner than five
            // seconds after this one ends.
            yield return new WaitForSeconds(5f);
            isPlaying = false;
        }
        else
        {
            Debug.Log("not Play : " + isPlaying);
        }
    }

    /// <summary>
    /// Picks one of 7, 8, 9 or 10 by taking a random 1000–9999 value modulo 4; e.g. 2346 gives
    /// index 2, returning 9.
    /// </summary>
    private int DetectOrder(int customerNumber)
    {
        List<int> order = new List<int>();
        for (int i = 7; i < 11; i++)
        {
            order.Add(i);
        }

        int randomNumber = Mathf.FloorToInt(UnityEngine.Random.Range(1000, 10000));

        randomNumber = randomNumber % order.Count;
        return order[randomNumber];
    }

    public void DisableToolsSound()
    {
        for (int i = 0; i < tools.Length; i++)
        {
            tools[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Call with true before false: the resume pass restarts only sources recorded as playing by
    /// the last pause pass.
    /// </summary>
    public void manageToolsSound(bool pause)
    {
        for (int i = 0; i < tools.Length; i++)
        {
            if (pause)
            {
                isPlayingTools[i] = tools[i].isPlaying;
                tools[i].Pause();
            }
            else
            {
                if (isPlayingTools[i])
                {
                    tools[i].Play();
                }
            }
        }
    }
}
[System.Serializable]
public class CharacterAudio
{

    public string characterName;
    public List<EventAudio> eventList;
}
[System.Serializable]
public class EventAudio
{
    public string eventName;
    public List<AudioClass> eventAudio;
}
[System.Serializable]
public class AudioClass
{
    public AudioClip audioClip;
    /// <summary>
    /// Set once the clip has played in the current round; AssignAudioClip clears all of an event's
    /// flags when none are left unset.
    /// </summary>
    public bool disable;
}
