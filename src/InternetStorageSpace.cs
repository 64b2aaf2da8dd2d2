/*
 * Syncs the game's locally saved progress with a remote storage script over HTTP POST. On Awake it
 * stores a device id, asks the server whether that id has an account when the local account state
 * is unknown, and then tries a silent upload. Uploads build a full UserData tree, fill it by
 * reflection from ObscuredPrefs through DumpObjectTree, and send it as LitJson JSON. Restores go
 * the other way: server JSON becomes UserData, every property is written back to prefs, and scene
 * 0 is reloaded. PlayerPrefs flags (isAccount, isFirstSave, isFirstLoadedAfterInstallation,
 * isDontRetrieveAndAutoRetrieve) decide whether automatic saves are sent.
 */
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// //مسئول ذخیره سازی ابری .
/// </summary>
public class InternetStorageSpace : MonoBehaviour {

    #region Properties

    /// <summary>
    /// Panels, buttons and error icons that the handlers below switch on and off; panelWait covers
    /// every request and panelMessage with txtPanelMessage shows server or validation errors.
    /// </summary>
    public GameObject panelHelp, panelAutoRetrive, helpScript,
        panelWait, panelSave, panelMessage, btnUpdateInfo,
        btnOptionalSave, panelRecovery, panelConfirmRecovery, imgErrorPhoneRecovery,
        imgErrorPassRecovery, imgErrorPhoneSave, imgErrorPassSave;

    public Text txtLevelPanelAutoRetrive, txtCoinPanelAutoRetrive, txtGemPanelAutoRetrive, txtPanelMessage,
        txtLevelPanelRecovery, txtCoinPanelRecovery, txtGemPanelRecovery;

    public InputField inputPhonePanelSave, inputPassPanelSave, inputPhonePanelLoad, inputPassPanelLoad;
    public UIController uiController;

    /// <summary>
    /// Written by the network coroutines after each reply; nothing in this class reads them back.
    /// </summary>
    [HideInInspector]
    public bool isNetConnect = false, isValidUserAndPass = false, isPhoneNumberExist = false;

    //آدرس فایل وظیفه عمومی کد سی شارپ در سرویس هاستینگر

    public string serverUrl = "https://gameserver.example/";
    /// <summary>
    /// Every endpoint is the same storage script, with the f query value choosing the server
    /// function; these are expression-bodied, so a change to serverUrl takes effect on the next
    /// request.
    /// </summary>
    string url => serverUrl + "game/KasebKar/storage.php?f=";
    string urlLoadData => url + "loadData";
    string urlSaveData => url + "setData";
    string urlUpdateInfo => url + "updateInfo";
    string urlCheckAccount => url + "checkAccount";
    string urlLoadDataRetrive => url + "loadDataRetrive";

    /// <summary>
    /// Holds the data fetched by IEInfoRetrive until ConfirmLoad applies it; IEloadData and
    /// IEsaveData also overwrite it, so a save started between lookup and confirm replaces what
    /// ConfirmLoad will write.
    /// </summary>
    private UserData LoadUserData { get; set; }

    /// <summary>
    /// Set only when IEcheckAccount gets status 1; until then it is null, and AutoRetrive would
    /// then write nothing (DumpObjectTree returns on null) but still reload the scene.
    /// </summary>
    private UserData autoRetrive { get; set; }

    #endregion Properties

    #region landMarks

    /// <summary>
    /// اجرای بازبینی اینترنت و چک بودن کاربر

    /// </summary>
    private void Awake() {

        //تخصیص دادن شناسه دستگاه به شناسه موقت
        if (ObscuredPrefs.GetString("deviceUniqueIdentifier", string.Empty) == string.Empty) {
            // Written only when no id is stored yet, so every later request sends the same id, and
            // IEloadData keeps it across its DeleteAll.
            ObscuredPrefs.SetString("deviceUniqueIdentifier", SystemInfo.deviceUniqueIdentifier);
        }

        Debug.Log("Uniq: " + ObscuredPrefs.GetString("deviceUniqueIdentifier"));
        Debug.Log(">>" + PlayerPrefs.GetInt("isAccount", -1));
        //اگر شماره تلفن و رمز وارد شده باشد .چک بودن آن

        if (PlayerPrefs.GetInt("isAccount", -1) == -1) {
            // -1 means the account state is unknown; the check runs as a coroutine, so the
            // SaveData call below runs before its answer arrives.
            StartCoroutine(IEcheckAccount());
        }

        // Silent save: it uploads only if one of the PlayerPrefs flags already allows it, and
        // shows no error on failure.
        SaveData(false);
    }

    #endregion landMarks

    #region Methods

    /// <summary>
    ///  چک بودن وصل بودن اینترنت دستگاه

    /// </summary>
    public IEnumerator IECheckNet() {
        // Plain request to the server root; reachability is judged only by whether any bytes came
        // back.
        WWW www = new WWW(serverUrl);
        yield return www;

        // After the yield the request is finished, so the outcome rests on bytesDownloaded: any
        // bytes set the flag true, zero bytes set it false.
        if (www.isDone && www.bytesDownloaded > 0) {
            isNetConnect = true;
            Debug.Log("if checkNet=True");
        } else if ((www.isDone) && (www.bytesDownloaded == 0)) {
            isNetConnect = false;
            Debug.Log("if checkNet=False");
        }
    }

    /// <summary>
    ///  دکمه بازیابی اطلاعات
    /// </summary>
    public void LoadData() {
        // Phone needs at least 11 characters and password at least 4; only the first failing field
        // gets focus and its error icon, and both icons are cleared only when both fields pass.
        if (inputPhonePanelLoad.text == string.Empty || inputPhonePanelLoad.text.Length < 11) {
            inputPhonePanelLoad.ActivateInputField();
            imgErrorPhoneRecovery.SetActive(true);
        } else if (inputPassPanelLoad.text == string.Empty || inputPassPanelLoad.text.Length < 4) {
            inputPassPanelLoad.ActivateInputField();
            imgErrorPassRecovery.SetActive(true);
        } else {
            // The actual lookup runs asynchronously; the result shows up later in
            // panelConfirmRecovery or panelMessage.
            StartCoroutine(IEInfoRetrive(inputPhonePanelLoad.text, inputPassPanelLoad.text));
            imgErrorPhoneRecovery.SetActive(false);
            imgErrorPassRecovery.SetActive(false);
        }
    }

    /// <summary>
    /// رتربو اطلاعات جهت مشاهده اطلاعات بیشتر برای بازبینی کاربر
    /// </summary>
    /// <param name="phone"></param>
    /// <param name="pass"></param>
    /// <returns></returns>
    IEnumerator IEInfoRetrive(string phone, string pass) {
        // panelWait stays visible only while the request is in flight and is hidden before the
        // reply is examined.
        panelWait.SetActive(true);
        WWWForm postData = new WWWForm();
        postData.AddField("phone", phone);
        postData.AddField("pass", pass);

        WWW www = new WWW(urlLoadDataRetrive, postData);
        yield return www;
        panelWait.SetActive(false);
        if (www.error == null) {
            // A reply of 4 is treated as rejected credentials; any other error-free reply is
            // parsed as UserData JSON.
            if (www.text.Trim() == "4") {
                // اطلاعات نامعتبر
                isValidUserAndPass = false;
                txtPanelMessage.text = ArabicFixer.Fix("اطلاعات وارد شده نامعتبر است", false, true);
                panelMessage.SetActive(true);
            } else {
                // اطلاعات معتبر
                isValidUserAndPass = true;

                //تبدیل نتیجه دریافت شده به کلاس
                LoadUserData = JsonMapper.ToObject<UserData>(www.text.Trim());


                // Only these three values are shown for the user to check before confirming;
                // nothing is written to prefs until ConfirmLoad.
                int level = LoadUserData.GameData.MainData.maxLevel;
                int coin = LoadUserData.GameData.MainData.coin;
                int gem = LoadUserData.GameData.MainData.gem;

                // Sentinel values are shown as starting values: maxLevel -1 or 0 shows "1", coin
                // or gem -1 shows "0"; for example coin 250 shows "250".
                txtLevelPanelRecovery.text = level == -1 || level == 0 ? "1" : level.ToString();

                txtCoinPanelRecovery.text = coin == -1 ? "0" : coin.ToString();

                txtGemPanelRecovery.text = gem == -1 ? "0" : gem.ToString();
                // Swaps the recovery form for the confirmation panel, whose confirm action is
                // ConfirmLoad.
                panelRecovery.SetActive(false);
                panelConfirmRecovery.SetActive(true);
            }
        } else {
            txtPanelMessage.text = ArabicFixer.Fix("ارتباط با سرور با خطا مواجه شده است.اینترنت خود را چک نمایید", false, true);
            panelMessage.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the fetched data into ObscuredPrefs synchronously, then reloads scene 0 so the game
    /// starts from the restored values.
    /// </summary>
    public void ConfirmLoad() {
        panelWait.SetActive(true);
        SetDataToPlayerPrfs(LoadUserData);
        panelWait.SetActive(false);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// تابع بازیابی اطلاعات ذخیره شده
    /// </summary>
    /// <param name="phone">شماره تلفن</param>
    /// <param name="pass"> رمز عبور</param>
    /// <returns></returns>
    public IEnumerator IEloadData(string phone = "", string pass = "") {
        // Login-and-restore in one step: credentials plus device id are posted, and on success
        // local data is replaced immediately with no confirmation panel.
        WWWForm postData = new WWWForm();
        postData.AddField("phone", phone);
        postData.AddField("pass", pass);
        postData.AddField("deviceUniqueIdentifier", ObscuredPrefs.GetString("deviceUniqueIdentifier"));

        WWW www = new WWW(urlLoadData, postData);
        yield return www;

        if (www.error == null) {
            // This endpoint rejects with 2, unlike the 4 used by loadDataRetrive.
            if (www.text.Trim() == "2") {
                // اطلاعات نامعتبر
                isValidUserAndPass = false;

            } else {
                // اطلاعات معتبر
                string deviceUniqueIdentifier = ObscuredPrefs.GetString("deviceUniqueIdentifier");
                // DeleteAll wipes every obscured pref, so the device id is read first and written
                // back right after; then the credentials and server data are stored on the empty
                // store.
                ObscuredPrefs.DeleteAll();
                ObscuredPrefs.SetString("deviceUniqueIdentifier", deviceUniqueIdentifier);
                isValidUserAndPass = true;

                ObscuredPrefs.SetString("phoneNumber", phone);
                ObscuredPrefs.SetString("pass", pass);



                //تبدیل نتیجه دریافت شده به کلاس
                LoadUserData = JsonMapper.ToObject<UserData>(www.text.Trim());

                // Properties with null strings or negative ints are skipped when writing, so those
                // keys stay absent and later fall back to the defaults in DumpObjectTree's read
                // branch.
                SetDataToPlayerPrfs(LoadUserData);

                // Marking the account and the two flags makes SaveData(false) upload from now on;
                // the guards only set a flag that is still 0, so each ends at 1 either way.
                PlayerPrefs.SetInt("isAccount", 1);
                if (PlayerPrefs.GetInt("isFirstLoadedAfterInstallation", 0) == 0) {
                    PlayerPrefs.SetInt("isFirstLoadedAfterInstallation", 1);
                }

                if (PlayerPrefs.GetInt("isDontRetrieveAndAutoRetrieve", 0) == 0) {
                    PlayerPrefs.SetInt("isDontRetrieveAndAutoRetrieve", 1);
                }
            }
        }
    }

    /// <summary>
    /// باز شدن پنل دریافت اطلاعات
    /// </summary>
    public void BtnSaveSetting() {
        // If both phone and password are empty, the fields stay editable and the update button is
        // shown; if either one is stored, both fields are filled and locked and the optional save
        // button is shown instead.
        panelSave.SetActive(true);
        if (ObscuredPrefs.GetString("phoneNumber", string.Empty) == string.Empty
            && ObscuredPrefs.GetString("pass", string.Empty) == string.Empty) {
            inputPassPanelSave.interactable = true;
            inputPhonePanelSave.interactable = true;
            btnOptionalSave.SetActive(false);
            btnUpdateInfo.SetActive(true);
        } else {
            Debug.Log("else");
            inputPhonePanelSave.interactable = false;
            inputPhonePanelSave.text = ObscuredPrefs.GetString("phoneNumber", string.Empty);
            inputPassPanelSave.interactable = false;
            inputPassPanelSave.text = ObscuredPrefs.GetString("pass", string.Empty);
            btnOptionalSave.SetActive(true);
            btnUpdateInfo.SetActive(false);
        }
    }

    /// <summary>
    /// ارسال اطلاعات ذخیره شده در پنل دریافت اطلاعات 
    /// </summary>
    public void BtnSaveInPanelSave() {
        // Same length rules as LoadData: phone at least 11 characters, password at least 4.
        if (inputPhonePanelSave.text == string.Empty || inputPhonePanelSave.text.Length < 11) {
            inputPhonePanelSave.ActivateInputField();
            imgErrorPhoneSave.SetActive(true);
        } else if (inputPassPanelSave.text == string.Empty || inputPassPanelSave.text.Length < 4) {
            inputPassPanelSave.ActivateInputField();
            imgErrorPassSave.SetActive(true);
        } else {
            imgErrorPhoneSave.SetActive(false);
            imgErrorPassSave.SetActive(false);
            panelSave.SetActive(false);
            panelWait.SetActive(true);

            // Only phone and password are set; gender, age and province stay 0, which
            // IEupdateUserInfo reads as not provided.
            UpdateUserInfo userInfo = new UpdateUserInfo();
            userInfo.phoneNumber = inputPhonePanelSave.text;
            userInfo.pass = inputPassPanelSave.text;
            StartCoroutine(IEupdateUserInfo(userInfo));
        }
    }

    /// <summary>
    /// به روز رسانی اطلاعات کاربری در آدرس اینترنتی
    /// </summary>
    /// <param name="updateUserInfo"></param>
    /// <returns></returns>
    public IEnumerator IEupdateUserInfo(UpdateUserInfo updateUserInfo) {
        WWWForm postData = new WWWForm();
        postData.AddField("phone", updateUserInfo.phoneNumber);
        postData.AddField("pass", updateUserInfo.pass);
        // A zero field means not provided, so the currently stored pref is sent instead; for
        // example age 0 sends ObscuredPrefs age, while age 25 sends 25.
        postData.AddField("gender", updateUserInfo.gender == 0 ? ObscuredPrefs.GetInt("gender") : updateUserInfo.gender);
        postData.AddField("age", updateUserInfo.age == 0 ? ObscuredPrefs.GetInt("age") : updateUserInfo.age);
        postData.AddField("province", updateUserInfo.province == 0 ? ObscuredPrefs.GetInt("province") : updateUserInfo.province);
        postData.AddField("deviceUniqueIdentifier", ObscuredPrefs.GetString("deviceUniqueIdentifier"));

        WWW www = new WWW(urlUpdateInfo, postData);
        yield return www;

        if (www.error == null) {
            if (www.isDone) {
                // A reply of 4 means the phone is already registered; 1 or 0 count as success; any
                // other reply changes nothing here.
                if (www.text.Trim() == "4") {
                    isPhoneNumberExist = true;
                    txtPanelMessage.text = ArabicFixer.Fix("این شماره قبلا ثبت شده است", false, true);
                    panelMessage.SetActive(true);
                    panelWait.SetActive(false);
                } else if (www.text.Trim() == "1" || www.text.Trim() == "0") {
                    //اطلاعات به روز شده
                    isPhoneNumberExist = false;
                    // Credentials are stored only when both are non-empty, then BtnSaveSetting
                    // re-runs so the panel switches to its locked, optional-save state.
                    if (updateUserInfo.phoneNumber != string.Empty && updateUserInfo.pass != string.Empty) {
                        ObscuredPrefs.SetString("phoneNumber", updateUserInfo.phoneNumber);
                        ObscuredPrefs.SetString("pass", updateUserInfo.pass);

                        BtnSaveSetting();
                    }

                    // Demographics are stored only when all three are positive; from
                    // BtnSaveInPanelSave they are all 0, so this is skipped.
                    if (updateUserInfo.age > 0 && updateUserInfo.gender > 0 && updateUserInfo.province > 0) {
                        ObscuredPrefs.SetInt("age", updateUserInfo.age);
                        ObscuredPrefs.SetInt("gender", updateUserInfo.gender);
                        ObscuredPrefs.SetInt("province", updateUserInfo.province);
                    }

                    // ErrorHandle true forces the upload past the flag checks, reports network
                    // errors, and hides panelWait when finished.
                    SaveData(true);
                }
            }
        } else {

            panelMessage.SetActive(true);
            txtPanelMessage.text = ArabicFixer.Fix("ارتباط با سرور با خطا مواجه شده است.اینترنت خود را چک نمایید", false, true);
            panelWait.SetActive(false);
        }
    }

    /// <summary>
    /// ذخیره سازی اطلاعات در پسنل سیو
    /// </summary>
    /// <param name="ErrorHandle"></param>
    public void SaveData(bool ErrorHandle) {
        // Debug only; its last term checks isAccount == 0, while the real condition below checks
        // isAccount != -1.
        Debug.Log("Save Data " + PlayerPrefs.GetInt("isFirstLoadedAfterInstallation", 0) + "/" +
            PlayerPrefs.GetInt("isAccount", -1) + "/" + PlayerPrefs.GetInt("isDontRetrieveAndAutoRetrieve", 0) +
            "/" + PlayerPrefs.GetInt("isFirstSave", 0) + "/" + (PlayerPrefs.GetInt("isFirstLoadedAfterInstallation", 0) == 1 ||
            PlayerPrefs.GetInt("isAccount", -1) == 0 || PlayerPrefs.GetInt("isDontRetrieveAndAutoRetrieve", 0) == 1 || PlayerPrefs.GetInt("isFirstSave", 0) == 1));

        // Upload if any flag is set, the account state is known, or the caller forces it; for
        // example a fresh install with isAccount -1, no flags and ErrorHandle false skips the
        // upload, and once IEcheckAccount sets isAccount to 0 the next call uploads.
        if (PlayerPrefs.GetInt("isFirstLoadedAfterInstallation", 0) == 1 || PlayerPrefs.GetInt("isAccount", -1) != -1 ||
            PlayerPrefs.GetInt("isDontRetrieveAndAutoRetrieve", 0) == 1 || PlayerPrefs.GetInt("isFirstSave", 0) == 1 || ErrorHandle) {
            StartCoroutine(IEsaveData(ErrorHandle));
        } else {
            //حذف عمدی برنامه
            // الف)عدم ایجاد شماره تلفن کاربری
            // ب)عدم بازیابی اطلاعات
            // ج)اولین سیو بازی
            // نصب مجدد برنامه

            //سیو صورت نمیگیرد
            Debug.Log("No Save Data");
            // Nothing was started, so the wait panel is hidden here instead of by IEsaveData.
            panelWait.SetActive(false);
        }
    }

    /// <summary>
    /// ذخیره سازی اطلاعات
    /// </summary>
    /// <param name="ErrorHandle"></param>
    /// <returns></returns>
    IEnumerator IEsaveData(bool ErrorHandle) {

        // Every nested object is created up front because the reading pass of DumpObjectTree
        // descends only into non-null children; a nested class left out here would be neither
        // filled nor sent.
        LoadUserData = new UserData {
            UserInfo = new UpdateUserInfo(),
            GameData = new GameData {
                MainData = new MainData {
                    AnimStarsLevel = new AnimStarsLevel(),
                    StarsLevel = new StarsLevel(),
                    AnimOpenLevel = new AnimOpenLevel()
                },
                CoreDate = new CoreData {
                    GiftFinishData = new GiftFinishData(),
                    GiftLevelData = new GiftLevelData(),
                },
                InviteData = new InviteData(),
                AchivmentData = new AchivmentData(),
                InteriorDataHyper = new InteriorDataHyper(),
                ProductDataHyper = new ProductDataHyper {
                    Tangholat = new Tangholat(),
                    Khsokbar = new Khsokbar(),
                    Labaniyat = new Labaniyat(),
                    Protein = new Protein(),
                    Tajhizat = new Tajhizat()
                }
            }
        };
        // Fills each leaf from ObscuredPrefs, using the per-name defaults when a key is missing.
        GetDataFromPlayerPrfs(LoadUserData);

        var jsonGameData = JsonMapper.ToJson(LoadUserData);

        WWWForm postData = new WWWForm();
        // With no account yet, phone and pass are sent as empty strings and the device id is what
        // identifies the player.
        postData.AddField("phone", ObscuredPrefs.GetString("phoneNumber", string.Empty));
        postData.AddField("pass", ObscuredPrefs.GetString("pass", string.Empty));
        postData.AddField("deviceUniqueIdentifier", ObscuredPrefs.GetString("deviceUniqueIdentifier"));
        postData.AddField("gameData", jsonGameData);

        WWW www = new WWW(urlSaveData, postData);
        yield return www;

        if (www.error == null) {
            // 2 means the save was refused; any other error-free reply counts as stored.
            if (www.text.Trim() == "2") {
                // اطلاعات نامعتبر
                Debug.LogError("Not Save" + System.DateTime.Now);
            } else {
                // After the first accepted upload this flag keeps every later SaveData(false) call
                // uploading.
                if (PlayerPrefs.GetInt("isFirstSave", 0) == 0) {
                    PlayerPrefs.SetInt("isFirstSave", 1);
                }

                Debug.Log("Save All");
                // Only a manual save disables the optional save button after it succeeds.
                if (ErrorHandle) {
                    btnOptionalSave.GetComponent<Button>().interactable = false;
                }
            }
        } else {
            Debug.LogError(www.error);
            // Silent saves only log network errors; manual saves also show the message panel.
            if (ErrorHandle) {
                panelMessage.SetActive(true);
                txtPanelMessage.text = ArabicFixer.Fix(
              "ارتباط با سرور با خطا مواجه شده است.اینترنت خود را چک نمایید", false, true);
            }
        }
        // Runs on every path, so a started save always ends with the wait panel hidden.
        panelWait.SetActive(false);
    }

    /// <summary>
    /// چک بودن اکانت کاربر در آدرس اینترنتی
    /// </summary>
    /// <returns></returns>
    public IEnumerator IEcheckAccount() {
        WWWForm postData = new WWWForm();
        postData.AddField("deviceUniqueIdentifier", ObscuredPrefs.GetString("deviceUniqueIdentifier"));
        WWW www = new WWW(urlCheckAccount, postData);
        yield return www;
        Debug.Log(" www.text length  :" + (www.text == null ? 0 : www.text.Length));
        if (www.error == null) {
            // The reply is JSON with one status character appended: for "{...}1" the status is "1"
            // and "{...}" is parsed as UserData.
            string status = www.text.Trim().Substring(www.text.Trim().Length - 1, 1);
            // The JSON part is parsed before the status is checked, so it runs for every status.
            UserData deserializedResult = JsonMapper.ToObject<UserData>(www.text.Trim().Substring(0, www.text.Trim().Length - 1));

            Debug.Log("Status  :" + status);
            // Status 1: the device already has an account; the auto-retrieve panel replaces the
            // help screens and previews the server values with the same substitutions as
            // IEInfoRetrive.
            if (status == "1") {
                PlayerPrefs.SetInt("isAccount", 1);
                panelAutoRetrive.SetActive(true);
                panelHelp.SetActive(false);
                helpScript.SetActive(false);

                int level = deserializedResult.GameData.MainData.maxLevel;
                int coin = deserializedResult.GameData.MainData.coin;
                int gem = deserializedResult.GameData.MainData.gem;


                txtLevelPanelAutoRetrive.text = level == -1 || level == 0 ? "1" : level.ToString();


                txtCoinPanelAutoRetrive.text = coin == -1 ? "0" : coin.ToString();

                txtGemPanelAutoRetrive.text = gem == -1 ? "0" : gem.ToString();
                // Kept so AutoRetrive can apply it if the user accepts.
                autoRetrive = deserializedResult;
            } else if (status == "0") {
                // Status 0: no account for this device; isAccount becomes 0, which passes
                // SaveData's != -1 test, so this call uploads.
                PlayerPrefs.SetInt("isAccount", 0);
                SaveData(false);
            } else {
                // Any other status, or a network error, leaves the state unknown, so the next
                // Awake checks again.
                PlayerPrefs.SetInt("isAccount", -1);
            }
        } else {
            PlayerPrefs.SetInt("isAccount", -1);
        }
    }

    /// <summary>
    /// Writes the data saved by IEcheckAccount into ObscuredPrefs, then reloads scene 0 so the game
    /// starts from it.
    /// </summary>
    public void AutoRetrive() {
        panelWait.SetActive(true);
        SetDataToPlayerPrfs(autoRetrive);

        panelWait.SetActive(false);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Write direction: object tree to ObscuredPrefs.
    /// </summary>
    private static void SetDataToPlayerPrfs(object propValue) {
        DumpObjectTree(propValue, true);
    }

    /// <summary>
    /// Read direction: ObscuredPrefs to object tree.
    /// </summary>
    private static void GetDataFromPlayerPrfs(object propValue) {
        DumpObjectTree(propValue, false);
    }

    /// <summary>
    /// Recursively walks an object's public properties. When writing, each leaf is stored under its
    /// bare property name, so keys are flat and two classes with the same property name share one
    /// key. When reading, missing keys get the per-name defaults below.
    /// </summary>
    static void DumpObjectTree(object propValue, bool setValue) {
        if (propValue == null) {
            return;
        }

        // Reflection returns every public property, including static ones; the order of the walk
        // is not relied on, since each key is independent.
        var properties = propValue.GetType().GetProperties();

        foreach (var info in properties) {
            var propName = info.Name;

            var value = info.GetValue(propValue, null);

            if (setValue) {
                // Types are matched by their simple name; properties of nested class types match
                // no branch and are handled by the recursion at the end.
                if (info.PropertyType.Name == "String") {
                    // Null strings are skipped, and continue also skips the recursion step for
                    // strings.
                    if (value is null)
                        continue;
                    ObscuredPrefs.SetString(propName, value.ToString());
                    continue;
                } else if (info.PropertyType.Name == "Boolean") {
                    ObscuredPrefs.SetBool(propName, (bool)value);
                } else if (info.PropertyType.Name == "Int32") {
                    // Negative ints are not written, so -1 from the server leaves the local or
                    // default value; for example coin -1 is skipped, while coin 0 is stored.
                    int n;
                    bool isNumeric = int.TryParse(value.ToString(), out n);
                    if (isNumeric) {
                        if (n > -1) {
                            ObscuredPrefs.SetInt(propName, n);
                        }
                    }
                } else if (info.PropertyType.Name == "Double") {
                    // Doubles and floats must be above 0 to be written; zero or negative values
                    // leave what is already stored.
                    double n;
                    bool isNumeric = double.TryParse(value.ToString(), out n);
                    if (isNumeric) {
                        if (n > 0) {
                            ObscuredPrefs.SetDouble(propName, n);
                        }
                    }
                } else if (info.PropertyType.Name == "Single") {
                    float n;
                    bool isNumeric = float.TryParse(value.ToString(), out n);
                    if (isNumeric) {
                        if (n > 0) {
                            ObscuredPrefs.SetFloat(propName, n);
                        }
                    }
                }
            } else {
                // Looked up again by name, which returns the same property as info.
                var propInfo = propValue.GetType().GetProperty(propName);
                // Defaults used when no key is stored: gender, age and province -1; the three cage
                // counts 2; life 3; the listed times and ghafaseLabaniatCount 6; manganePunch 8;
                // the listed levels, assistantId, maxLevel and nowLevel 1; coin 800; gem 80; every
                // other int 0.
                if (info.PropertyType.Name == "Int32") {
                    if (propName == "gender" || propName == "age"
                      || propName == "province") {

                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, -1), null);
                    } else if (propName == "ghafaseProteinCount" || propName == "ghafaseTanagholatCount"
                        || propName == "ghafaseKhoshkbarCount") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 2), null);
                    } else if (propName == "life") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 3), null);
                    } else if (propName == "dastgahDokhtProteinTime" || propName == "dastgahDokhtTanagholatTime" ||
                        propName == "dastgahStrechTime"
                        || propName == "ghafaseLabaniatCount") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 6), null);
                    } else if (propName == "manganePunch") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 8), null);
                    } else if (propName == "robGojeLevel" || propName == "chipsLevel" || propName == "roghanLevel" || propName == "keykLevel" || propName == "saboonLevel" || propName == "macaroniLevel" || propName == "roghanZeytonLevel" || propName == "kolocheLevel" ||
                        propName == "adasLevel" || propName == "noshabeLevel" || propName == "pofakLevel" || propName == "shampooLevel" || propName == "sosGojeLevel" || propName == "lobiaLevel" || propName == "tonMahiLevel" || propName == "khiyarshoorLevel" || propName == "namakLevel" || propName == "pesteLevel" ||
                        propName == "badomLevel" || propName == "gerdooLevel" || propName == "fandoghLevel" || propName == "chaeeLevel" || propName == "tokhmeAftabLevel" || propName == "tokhmeJaponiLevel" || propName == "shokolat1Level" || propName == "shokolat2Level" || propName == "berenjLevel" || propName == "khameLevel" ||
                        propName == "kareLevel" || propName == "shirLevel" || propName == "panirLevel" || propName == "doghLevel" || propName == "kashkLevel" || propName == "tokhmMorghLevel" || propName == "asalLevel" || propName == "mastLevel" || propName == "hotdogLevel" || propName == "panirGodaLevel" ||
                        propName == "koktelLevel" || propName == "kalbasMorghLevel" || propName == "kalbasGoshtLevel" ||
                        propName == "panirMozarelaLevel" || propName == "mahiShirLevel" || propName == "sosisAlmaniLevel" ||
                        propName == "ghafaseKhoshkbarLevel" ||
                        propName == "mahiSalemonLevel" || propName == "dastgahStrechLevel" || propName == "manganeLevel" || propName == "gharchLevel"
                        || propName == "tokhmeAftabLevel" || propName == "ghafaseTanagholatLevel" || propName == "dastgahDokhtProteinLevel" || propName == "dastgahDokhtTanagholatLevel" || propName == "ghafaseProteinLevel"
                        || propName == "ghafaseLabaniatLevel" || propName == "assistantId"
                        || propName == "maxLevel" || propName == "nowLevel") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 1), null);
                    } else if (propName == "coin") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 800), null);
                    } else if (propName == "gem") {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 80), null);
                    } else {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetInt(propName, 0), null);
                    }
                } else if (info.PropertyType.Name == "Boolean") {
                    // Booleans default to false, so flags such as animStarsLevel start unset.
                    propInfo.SetValue(propValue, ObscuredPrefs.GetBool(propName, false), null);
                } else if (info.PropertyType.Name == "String") {
                    // Time-like fields are matched by substring, so any name containing one of
                    // these words gets the fixed default date string; every other string defaults
                    // to empty.
                    if (propName.Contains("dailyAchvTime") || propName.Contains("timeLife")
                         || propName.Contains("timeFreeWheel") || propName.Contains("lastLog")
                        || propName.Contains("loginTime")) {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetString(propName, "1992,11,30,00,00,00"), null);
                    } else {
                        propInfo.SetValue(propValue, ObscuredPrefs.GetString(propName, string.Empty), null);
                    }
                } else if (info.PropertyType.Name == "Single") {
                    // Floats default to 0; double properties have no branch in this direction.
                    propInfo.SetValue(propValue, ObscuredPrefs.GetFloat(propName, 0), null);
                }
            }

            // Recurses into the value read before any write in this pass; a null child ends that
            // branch, and nested objects are walked the same way with the same flat key names.
            DumpObjectTree(value, setValue);
        }
    }

    #endregion Methods
}

/// <summary>
/// Root of the JSON exchanged with the server. Property names become JSON keys through LitJson and
/// pref keys through DumpObjectTree, so renaming one changes both.
/// </summary>
public class UserData {
    public UpdateUserInfo UserInfo { get; set; }
    public GameData GameData { get; set; }
}

/// <summary>
/// Also used as the request object for IEupdateUserInfo, where 0 in gender, age or province means
/// not provided.
/// </summary>
public class UpdateUserInfo {
    public string phoneNumber { get; set; }
    public string pass { get; set; }

    public int gender { get; set; }
    public int age { get; set; }
    public int province { get; set; }
}

/// <summary>
/// Ints stored here by name: life defaults to 3 and assistantId to 1 when read from prefs; the
/// isSeen and help values default to 0.
/// </summary>
public class GameData {
    public int help { get; set; }
    public int isSeenCleanHelp { get; set; }
    public int isSeenCoreHelpLvl3 { get; set; }
    public int isSeenCoreHelpLvl8 { get; set; }
    public int isSeenCoreHelpLvl20 { get; set; }
    public int isSeenFullShelfHelp { get; set; }
    public int isSeenTrashHelp { get; set; }
    public int assistantId { get; set; }
    public int life { get; set; }
    /// <summary>
    /// Both time strings take the fixed date default when missing, through the substring match in
    /// DumpObjectTree.
    /// </summary>
    public string timeLife { get; set; }
    public string timeFreeWheel { get; set; }
    public int wheelChance { get; set; }
    public int wheelVideo { get; set; }
    public MainData MainData { get; set; }
    /// <summary>
    /// The property name CoreDate is the JSON key, and renaming it would change what the server
    /// receives and returns.
    /// </summary>
    public CoreData CoreDate { get; set; }
    public InviteData InviteData { get; set; }
    public AchivmentData AchivmentData { get; set; }
    public InteriorDataHyper InteriorDataHyper { get; set; }
    public ProductDataHyper ProductDataHyper { get; set; }
}

/// <summary>
/// coin, gem and maxLevel are the values previewed in the retrieve panels; when read from prefs,
/// coin defaults to 800, gem to 80, and maxLevel and nowLevel to 1.
/// </summary>
public class MainData {
    public int coin { get; set; }
    public int comment { get; set; }
    public int gem { get; set; }
    public int join_insta { get; set; }
    public int join_tele { get; set; }
    /// <summary>
    /// lastLog and loginTime take the fixed date default when no key is stored.
    /// </summary>
    public string lastLog { get; set; }
    public string loginTime { get; set; }
    public int maxLevel { get; set; }
    public int nowLevel { get; set; }
    public int wheaterId { get; set; }
    public AnimStarsLevel AnimStarsLevel { get; set; }
    public StarsLevel StarsLevel { get; set; }
    public AnimOpenLevel AnimOpenLevel { get; set; }
}

/// <summary>
/// One flag per level, each stored under its own name and defaulting to false when read.
/// </summary>
public class AnimStarsLevel {
    public bool animStarsLevel1 { get; set; }
    public bool animStarsLevel2 { get; set; }
    public bool animStarsLevel3 { get; set; }
    public bool animStarsLevel4 { get; set; }
    public bool animStarsLevel5 { get; set; }
    public bool animStarsLevel6 { get; set; }
    public bool animStarsLevel7 { get; set; }
    public bool animStarsLevel8 { get; set; }
    public bool animStarsLevel9 { get; set; }
    public bool animStarsLevel10 { get; set; }
    public bool animStarsLevel11 { get; set; }
    public bool animStarsLevel12 { get; set; }
    public bool animStarsLevel13 { get; set; }
    public bool animStarsLevel14 { get; set; }
    public bool animStarsLevel15 { get; set; }
    public bool animStarsLevel16 { get; set; }
    public bool animStarsLevel17 { get; set; }
    public bool animStarsLevel18 { get; set; }
    public bool animStarsLevel19 { get; set; }
    public bool animStarsLevel20 { get; set; }
    public bool animStarsLevel21 { get; set; }
    public bool animStarsLevel22 { get; set; }
    public bool animStarsLevel23 { get; set; }
    public bool animStarsLevel24 { get; set; }
    public bool animStarsLevel25 { get; set; }
    public bool animStarsLevel26 { get; set; }
    public bool animStarsLevel27 { get; set; }
    public bool animStarsLevel28 { get; set; }
    public bool animStarsLevel29 { get; set; }
    public bool animStarsLevel30 { get; set; }
}
