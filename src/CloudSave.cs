/*
 * Keeps a player account on a remote account service in step with the game. A check runs at most
 * once every fifteen minutes unless it is forced. Check (or Connected) takes an id from Ranking,
 * or from SaveCentral if that is empty, and logs in with it as both user and password. A
 * bad-credentials reply downloads the registration form, fills it, registers, and then logs in
 * again. A successful login downloads the account and caches its "hop" and "sweetsins" fields. The
 * processing flag stops attempts from overlapping, a 60-second watchdog guards it, and its change
 * from true to false fires the end callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.IO;

public static class CloudSave
{

    #region Variables

    public static bool logged = false;

    /// <summary>
    /// A negative value means no check has been timed yet; Check replaces it with Time.time -
    /// interTime, so the first unforced check is due at once.
    /// </summary>
    static float lastTime = -1f;
    /// <summary>
    /// Minimum gap between unforced checks is 900 seconds. The failure paths set lastTime half an
    /// interval back, so a retry becomes due after 450 seconds.
    /// </summary>
    const float interTime = 15f * 60f;

    public static AS_AccountInfo account;
    /// <summary>
    /// Persistent listeners added by RegisterActionEnd, invoked at the end of every attempt.
    /// </summary>
    static System.Action<bool> actionEnd;
    /// <summary>
    /// One-shot listeners passed to Check; ProcessEnd clears them after they fire once.
    /// </summary>
    static System.Action<bool> actionEndTemp;

    public static AS_MySQLField hopSave;

    public static bool enabledS = true;

    public static AS_MySQLField ssSave;

    /// <summary>
    /// Account id from the last successful login; it stays -1 until then, and Save uploads with
    /// whatever value it holds.
    /// </summary>
    public static int id = -1;

    /// <summary>
    /// Id used by the current attempt, reused as username and password during registration and the
    /// follow-up login.
    /// </summary>
    static string lastId = string.Empty;

    public static bool processing = false;

    /// <summary>
    /// Coroutine host for the current attempt's 60-second timeout; Login destroys the previous one
    /// before creating a new one.
    /// </summary>
    static AS_CoroutineCaller watchdog;

    #endregion


    public static void Init()
    {
        account = new AS_AccountInfo();
     
    }

    public static void Connected() 
    {
        if (account == null) 
        {
            Init();
        }
        if (enabledS)
        {
            Check(true);
        }
        else 
        {
            // With checks disabled, the next Check resets this negative value to Time.time -
            // interTime, which makes that call due immediately.
            lastTime = -interTime;
        }
    }


    public static bool Check(bool force = false, System.Action<bool> _action = null) 
    {
        if (account == null)
        {
            Init();
        }
        if (lastTime < 0f)
        {
            lastTime = (Time.time - interTime);
        }

        // The callback is queued even when no attempt starts, so it fires at the end of the next
        // attempt that does.
        actionEndTemp += _action;

        bool bOut = false;
        if (!processing)
        {
            // Example: with lastTime 100 and Time.time 1000, the gap is 900 >= 900, so a check
            // starts.
            if (force || (Time.time - lastTime) >= interTime)
            {
                lastId = Ranking.id;

                if (string.IsNullOrEmpty(lastId))
                {
                    lastId = SaveCentral.currentID;
                }

                // With no id from either source nothing starts, and Check returns false.
                if (!string.IsNullOrEmpty(lastId))
                {
                    bOut = true;
                    Login(lastId, lastId);
                }
            }
        }

        return bOut;
    }

    public static void RegisterActionEnd(System.Action<bool> _action)
    {
        actionEnd += _action;
    }

    public static void SetProcessing(bool _mode, bool _success) 
    {
        // Callbacks fire only on the change from true to false, so a repeated SetProcessing(false,
        // ...) does not fire them again.
        if (_mode != processing) 
        {
            if (!_mode) 
            {
                ProcessEnd(_success);
            }
        }
        processing = _mode;
    }

    static void ProcessEnd(bool _success) 
    {
        if (actionEnd != null)
        {
            actionEnd.Invoke(_success);
        }

        if (actionEndTemp != null)
        {
            actionEndTemp.Invoke(_success);
            actionEndTemp = null;
        }
    }

    /// <summary>
    /// If an attempt is still open after 60 seconds it is closed as a failure; the host object is
    /// destroyed either way.
    /// </summary>
    public static IEnumerator DeadTrigger(AS_CoroutineCaller _caller)
    {
        yield return new WaitForSeconds(60f);
        if (processing)
        {
            SetProcessing(false, false);
        }
        AS_Methods.Destroy(_caller);
    }

    #region Login
    static void Login(string _user, string _token)
    {
        // On the re-login after registration, processing is already true, so this call changes
        // nothing.
        SetProcessing(true, false);

        AS_CoroutineCaller bCaller = AS_CoroutineCaller.Create();
        bCaller.StartCoroutine(AS_Login.TryToLogin(
            _user,
            _token,
            delegate(string value)
            {
                AS_Methods.Destroy(bCaller);
                LoginAttempted(value);
            }
            ));

        // Each attempt restarts the 60-second timeout with its own caller.
        AS_Methods.Destroy(watchdog);
        AS_CoroutineCaller bVital = AS_CoroutineCaller.Create();
        watchdog = bVital;
        bVital.StartCoroutine(DeadTrigger(bVital));
    }

    //when the login answer arrives, we decide to either continue or register based in the result...
    static void LoginAttempted(string callbackMessage)
    {
        if (AS_ErrorHandling.IsAnError(callbackMessage) == true)
        {
            // Only this exact reply text leads to registration; any other error ends the attempt
            // with a half-interval retry.
            if (callbackMessage == "Error: Invalid Username / Password")
            {
                Debug.Log("REGISTER");
                AS_MySQLFieldMethods.TryToDownloadRegistrationForm(
                    account,
                    RegistrationFormDownloaded,
                    null
                    );

            }
            else
            {
                lastTime = Time.time - interTime * 0.5f;
                SetProcessing(false, false);
            }

        }
        else
        {
            // A reply that is not an error is taken as the numeric account id.
            int bID = System.Convert.ToInt32(callbackMessage);
            OnSuccessfulLogin(bID);
        }
    }
    #endregion

    #region Register
    static void OnSuccessfulLogin(int _id) 
    {
        // logged and id are set before the account download, so they keep their values even if
        // that download then fails.
        logged = true;
        id = _id;

        AS_MySQLFieldMethods.TryToDownload(
            account, 
            _id, 
            AccountInfoDownloaded,
            null);
    }

    //when registration is attempted...
    static void RegistrationAttempted(string callbackMessage)
    {
        if (AS_ErrorHandling.IsAnError(callbackMessage) == true)
        {
            Debug.Log(callbackMessage);
            lastTime = Time.time - interTime * 0.5f;
            SetProcessing(false, false);
        }
        else
        {
            Debug.Log("REGISTERED");
            Debug.Log(account.customInfo.entryGame);
            // Registering does not end the attempt; the new credentials go through Login again,
            // and that login reaches OnSuccessfulLogin.
            Login(lastId, lastId);
        }
    }

    //when registration form is downloaded...
    static void RegistrationFormDownloaded(string callbackMessage)
    {
        if (AS_ErrorHandling.IsAnError(callbackMessage) == true)
        {
            Debug.Log("REGISTRATION FAILED: " + callbackMessage);
            lastTime = Time.time - interTime * 0.5f;
            SetProcessing(false, false);
        }
        else
        {
            // The form's fields are filled in place on account, which TryToRegister then sends.
            foreach (AS_MySQLField field in account.fields)
            {
                //make sure not to change the id...
                if (field.name.ToLower() == "id" ||
                   field.name.ToLower() == "custominfo" ||
                   field.name.ToLower() == "isactive")
                {
                    continue;
                }

                // Name tests are case-insensitive substring matches, so every field whose name
                // contains "username" or "password" receives the id.
                if (field.name.ToLower().Contains("username")) 
                {
                    field.stringValue = lastId;
                }

                if (field.name.ToLower().Contains("password"))
                {
                    field.stringValue = lastId;
                }

                if (field.name.ToLower().Contains("hop"))
                {
                    hopSave = field;
                }

                if (field.name.ToLower().Contains("sweetsins"))
                {
                    ssSave = field;
                }
            }

            AS_MySQLFieldMethods.TryToRegister(
                account,
                RegistrationAttempted,
                   null
                   );
        }
    }
    #endregion

    #region Upload
    public static void Save() 
    {

        // The reply goes to AccountInfoUploaded, which takes no action, so saving leaves
        // processing and lastTime untouched.
        AS_MySQLFieldMethods.TryToUpload(
                account,
                id,
                AccountInfoUploaded,
                null
                );
    }

    //when account is uploaded...
    static void AccountInfoUploaded(string message)
    {
    }

    //when account is downloaded...
    static void AccountInfoDownloaded(string message)
    {
        // Error detection here is a case-insensitive "error" substring test, not AS_ErrorHandling.
        if (message.ToLower().Contains("error"))
        {
            lastTime = (Time.time - interTime * 0.5f);
            SetProcessing(false, false);
        }
        else
        {
            foreach (AS_MySQLField field in account.fields)
            {
                if (field.name.ToLower().Contains("hop"))
                {
                    hopSave = field;
                }

                if (field.name.ToLower().Contains("sweetsins"))
                {
                    ssSave = field;
                }
            }
            // Success restarts the full 15-minute wait before the next unforced check.
            lastTime = Time.time;
            SetProcessing(false, true);
        } 
    }
    #endregion
}
