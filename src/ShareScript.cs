/*
 * Builds a share subject and message when the share button is clicked, with the stored invite code
 * appended in a grouped form. It then starts a coroutine that waits for the frame to finish
 * rendering, captures the whole screen to a PNG in the temporary cache and passes the file,
 * subject and message to NativeShare. The message fields are set before the coroutine starts, so
 * the share always uses the text from that click.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
public class ShareScript : MonoBehaviour
{
    bool isFocus;
    string shareSubject;
    string shareMessage;
    void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }
    public void OnShareButtonClick()
    {
        shareSubject = "کاسب کار رو نصب کن";

        shareMessage = "کاسب کار رو نصب کن \n https://cafebazaar.ir/app/com.sytavel.kasebkar \nکد زیر رو وارد کن \n 100 تا الماس جایزه بگیر \nدوستای دیگتم دعوت کن \n0" + invite(ObscuredPrefs.GetString("inviteCode", string.Empty));
        StartCoroutine(TakeSSAndShare());

    }
    IEnumerator TakeSSAndShare()
    {
        // ReadPixels has to run after the frame has finished rendering, or the capture can be
        // incomplete or fail.
        yield return new WaitForEndOfFrame();

        Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        string filePath = Path.Combine(Application.temporaryCachePath, "sharedimg.png");
        // The file name is fixed, so each share overwrites the previous image.
        File.WriteAllBytes(filePath, ss.EncodeToPNG());

        // To avoid memory leaks
        Destroy(ss);

        new NativeShare().AddFile(filePath)

      .    SetSubject(shareSubject)

      .    SetText(shareMessage)

      .    Share();

    }

    public string invite(string inviteCode)
    {
        string value = string.Empty;
     
        // Splits a ten-character code into groups of 3, 3 and 4 separated by two spaces; for
        // example, 1234567890 becomes "123  456  7890". An empty stored code gives an empty
        // string.
        if (inviteCode.Length > 1)
        {
            string s1 = inviteCode.Substring(0, 3);
            string s2 = inviteCode.Substring(3, 3);
            string s3 = inviteCode.Substring(6, 4);
            value = string.Format("{0}  {1}  {2}", s1, s2, s3);
        }
        return value;
    }
}
