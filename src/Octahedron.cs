/*
 * Syncs the game's saves with a Firebase Realtime Database under an anonymous sign-in. Initialize
 * sets up database access, auth and the locally stored ids, then calls Login; a successful sign-in
 * starts the first Check. Each Check runs at most once per 900 seconds unless forced. CheckIDs or
 * MakeID/Register resolve the user key through the "references" node keyed by Ranking.id, and
 * Synchronize compares save counts to merge, upload or finish. Runs begin with SetProcessing(true)
 * and end with SetProcessing(false, success), which stamps lastTime and fires callbacks, and a
 * 10-second watchdog ends hung runs.
 */
using Firebase;
using Firebase.Auth;
using Firebase.Database;
using Firebase.Extensions;
using Firebase.Unity.Editor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public static class Octahedron
{
  public const string game = "sweetsins";
  /// <summary>
  /// This is the user key under users/ in the database, kept in local prefs.
  /// </summary>
  public static PrefString id;
  /// <summary>
  /// Holds the Ranking.id that the key was resolved for. If Ranking.id changes, CheckIDs clears
  /// both this and id.
  /// </summary>
  public static PrefString gc_id;
  /// <summary>
  /// This is set once this device's identifier has been written under users/&lt;id&gt;/devices.
  /// </summary>
  public static PrefBool registeredDevice;
  private static bool initialized;
  private static float lastTime = -1f;
  public static bool isOnError = true;
  /// <summary>
  /// Seconds between automatic syncs. A failed run waits half of this.
  /// </summary>
  private const float interTime = 900f;
  private static Action<bool> actionEnd;
  /// <summary>
  /// One-shot callbacks collected by Check. They fire at the next end of a run and are then
  /// cleared.
  /// </summary>
  private static Action<bool> actionEndTemp;
  public static bool newGame = true;
  public static bool processing;
  public static DatabaseReference reference;
  private static FirebaseAuth auth;
  private static FirebaseUser user;
  private static bool logged;
  private static bool logging;
  /// <summary>
  /// Server snapshot held while enabledS is false. The next Check merges it through CheckDelayed.
  /// </summary>
  private static DataSnapshot delayedResult;
  private static AS_CoroutineCaller watchdog;
  /// <summary>
  /// When false, server data is kept in delayedResult instead of being merged.
  /// </summary>
  public static bool enabledS = true;
  public static bool hasSymmetry;
  public static bool hasHappyHop;

  public static void Initialize()
  {
    FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://YOUR_FIREBASE_PROJECT.firebaseio.com/");
    Octahedron.reference = FirebaseDatabase.DefaultInstance.RootReference;
    Octahedron.auth = FirebaseAuth.DefaultInstance;
    Octahedron.id = new PrefString("octahedron_firebase_id", Pref.MergeType.Local, null, true);
    Octahedron.gc_id = new PrefString("octahedron_last_gc_id", Pref.MergeType.Local, null, true);
    Octahedron.registeredDevice = new PrefBool("octahedron_registeredDevice", Pref.MergeType.Local, false, true);
    Octahedron.initialized = true;
    if (!Octahedron.logged && !Octahedron.logging)
      Octahedron.Login();
    // With lastTime at -900, Time.time - lastTime is at least 900, so the first unforced Check
    // passes the interval test.
    Octahedron.lastTime = -Octahedron.interTime;
  }

  private static void Login()
  {
    if (Octahedron.logged || Octahedron.logging)
      return;
    Octahedron.logging = true;
    Octahedron.auth.SignInAnonymouslyAsync().ContinueWithOnMainThread(task =>
    {
      Octahedron.logging = false;
      if (task.IsCanceled)
      {
        Debug.LogError("SignInAnonymouslyAsync was canceled.");
        Octahedron.isOnError = true;
      }
      else if (task.IsFaulted)
      {
        Debug.LogError("SignInAnonymouslyAsync encountered an error: " + task.Exception);
        Octahedron.isOnError = true;
      }
      else
      {
        Octahedron.user = task.Result;
        Octahedron.logged = true;
        // Runs inside the task continuation, on the main thread, so the first sync starts as soon as
        // sign-in succeeds.
        Octahedron.Check();
        Debug.LogFormat("User signed in successfully: {0} ({1})", Octahedron.user.DisplayName, Octahedron.user.UserId);
      }
    });
  }

  public static void SetProcessing(bool _mode, bool _success)
  {
    // ProcessEnd fires only on a change from true to false, so a second end call in the same run
    // does not fire the callbacks again.
    if (_mode != Octahedron.processing && !_mode)
      Octahedron.ProcessEnd(_success);
    if (!_mode)
      Octahedron.lastTime = !_success ? Time.time - 450f : Time.time;
    Octahedron.processing = _mode;
  }

  private static void ProcessEnd(bool _success)
  {
    if (Octahedron.actionEnd != null)
      Octahedron.actionEnd(_success);
    if (Octahedron.actionEndTemp == null)
      return;
    Octahedron.actionEndTemp(_success);
    Octahedron.actionEndTemp = null;
  }

  public static void Connected()
  {
    if (!Octahedron.initialized)
      Octahedron.Initialize();
    if (Octahedron.enabledS)
      Octahedron.Check(true);
    else
      Octahedron.lastTime = -Octahedron.interTime;
  }

  /// <summary>
  /// Watchdog: if a run is still processing after 10 seconds it is ended as a failure, so a hung
  /// request can't block every later check. A new run removes the watchdog of the one before.
  /// </summary>
  public static IEnumerator DeadTrigger(AS_CoroutineCaller _caller)
  {
    yield return new WaitForSeconds(10f);
    if (Octahedron.processing)
      Octahedron.SetProcessing(false, false);
    AS_Methods.Destroy(_caller);
  }

  private static void CheckDelayed()
  {
    if (!Octahedron.enabledS || Octahedron.delayedResult == null)
      return;
    SaveCentral.Merge(Octahedron.delayedResult);
    Octahedron.delayedResult = null;
  }

  public static bool Check(bool force = false, Action<bool> _action = null)
  {
    if (!Octahedron.initialized)
      Octahedron.Initialize();
    Octahedron.CheckDelayed();
    // The callback is queued even if no run starts now. It fires at the end of whichever run ends
    // next.
    Octahedron.actionEndTemp += _action;
    // A run needs a completed sign-in, no run already in progress, a forced call or an elapsed
    // interval, and network reachability.
    if (!Octahedron.logging && Octahedron.logged && (!Octahedron.processing && (force || (double) Time.time - (double) Octahedron.lastTime >= Octahedron.interTime)) && Application.internetReachability != NetworkReachability.NotReachable)
    {
      Octahedron.SetProcessing(true, false);
      // The previous watchdog is removed so it cannot end this new run.
      AS_Methods.Destroy(Octahedron.watchdog);
      AS_CoroutineCaller caller = AS_CoroutineCaller.Create();
      Octahedron.watchdog = caller;
      caller.StartCoroutine(Octahedron.DeadTrigger(caller));
      // A false result means the key is unknown, and MakeID has taken over the run.
      if (Octahedron.CheckIDs(force))
        Octahedron.Synchronize();
    }
    else if (!Octahedron.logged)
      Octahedron.Login();
    // This always returns false, so callers learn the outcome through _action.
    return false;
  }

  private static bool CheckIDs(bool force)
  {
    // If both ids are longer than 4 characters and they differ, the player's ranking account has
    // changed, so both stored ids are cleared and the key is looked up again.
    if (Ranking.id != Octahedron.gc_id.content && !string.IsNullOrEmpty(Ranking.id) && (Ranking.id.Length > 4 && !string.IsNullOrEmpty(Octahedron.gc_id.content)) && Octahedron.gc_id.content.Length > 4)
    {
      Octahedron.gc_id.SetValue(null, false);
      Octahedron.id.SetValue(null, false);
    }
    Debug.Log(Octahedron.id.content);
    Octahedron.CheckDevice();
    if (!string.IsNullOrEmpty(Octahedron.id.content))
      return true;
    Octahedron.MakeID();
    return false;
  }

  private static void CheckDevice()
  {
    // Skipped when there is no key yet or the device is already registered.
    if (string.IsNullOrEmpty(Octahedron.id.content) || Octahedron.registeredDevice.content)
      return;
    FirebaseDatabase.DefaultInstance.GetReference("users").Child(Octahedron.id.content).Child("devices").GetValueAsync().ContinueWithOnMainThread(task =>
    {
      if (!task.IsCompleted || task.IsFaulted || task.IsCanceled)
        return;
      bool listed = false;
      DataSnapshot result = task.Result;
      foreach (DataSnapshot current in result.Children)
      {
        if (current.Key == SystemInfo.deviceUniqueIdentifier)
          listed = true;
      }
      if (listed)
        return;
      Dictionary<string, object> updates = new Dictionary<string, object>();
      // The device entry holds the current UTC time as a string.
      updates["/users/" + Octahedron.id.content + "/devices/" + SystemInfo.deviceUniqueIdentifier] = DateTime.UtcNow.ToString();
      Octahedron.reference.UpdateChildrenAsync(updates).ContinueWithOnMainThread(task2 =>
      {
        if (task2.IsFaulted)
          return;
        Octahedron.registeredDevice.SetValue(true, false);
      });
    });
  }

  private static void MakeID()
  {
    // Ranking ids of 4 characters or fewer cannot be mapped, so the run ends as a failure.
    if (!string.IsNullOrEmpty(Ranking.id) && Ranking.id.Length > 4)
    {
      FirebaseDatabase.DefaultInstance.GetReference("references").Child(Ranking.id).GetValueAsync().ContinueWithOnMainThread(task =>
      {
        if (task.IsFaulted)
        {
          Octahedron.SetProcessing(false, false);
          Octahedron.isOnError = true;
        }
        else
        {
          if (!task.IsCompleted)
            return;
          // If a mapping exists, its key is adopted. Otherwise Register creates one.
          if (task.Result.Value != null)
          {
            Octahedron.id.SetValue((string) task.Result.Value, false);
            Octahedron.gc_id.SetValue(Ranking.id, false);
            Octahedron.Synchronize();
          }
          else
            Octahedron.Register();
        }
      });
    }
    else
      Octahedron.SetProcessing(false, false);
  }

  private static void Register()
  {
    // Push().Key generates a new unique key without writing anything under users.
    string key = Octahedron.reference.Child("users").Push().Key;
    Dictionary<string, object> updates = new Dictionary<string, object>();
    // Only the mapping is written here. The user's data follows through Synchronize.
    updates["/references/" + Ranking.id] = key;
    Octahedron.reference.UpdateChildrenAsync(updates).ContinueWithOnMainThread(task =>
    {
      if (task.IsCompleted && !task.IsFaulted)
      {
        Octahedron.gc_id.SetValue(Ranking.id, false);
        Octahedron.id.SetValue(key, false);
        Octahedron.Synchronize();
        Octahedron.CheckDevice();
      }
      else
      {
        Octahedron.SetProcessing(false, false);
        Octahedron.isOnError = true;
      }
    });
  }

  public static void Upload(DataSnapshot _data = null)
  {
    bool relink = false;
    Debug.Log("OCTAHEDRON UPLOAD");
    Dictionary<string, object> updates = new Dictionary<string, object>();
    if (_data != null)
    {
      // The markers "?", "!" and "@" found in the server snapshot are deleted by setting their
      // paths to null in the update.
      if (_data.HasChild("?"))
        updates["/users/" + Octahedron.id.content + "/sweetsins/?"] = null;
      if (_data.HasChild("!"))
        updates["/users/" + Octahedron.id.content + "/sweetsins/!"] = null;
      if (_data.HasChild("@"))
      {
        updates["/users/" + Octahedron.id.content + "/sweetsins/@"] = null;
        // An "@" marker also makes the client drop its ids once this upload has been sent, and
        // rewinds the interval so the next Check relinks soon.
        relink = true;
      }
    }
    // Each Pref adds its own entries under users/<id>/sweetsins/.
    foreach (Pref pref in SaveCentral.prefs.Values)
      pref.UploadReq(updates, "/users/" + Octahedron.id.content + "/sweetsins/");
    Octahedron.reference.UpdateChildrenAsync(updates).ContinueWithOnMainThread(task =>
    {
      if (task.IsFaulted || task.IsCanceled)
      {
        Octahedron.SetProcessing(false, false);
      }
      else
      {
        Debug.Log("OCTAHEDRON UPLOADED");
        Octahedron.SetProcessing(false, true);
        SaveCentral.EndedUpload(task.IsCompleted);
      }
      // The rewind comes after the run has ended, which stamps lastTime itself.
      if (relink)
        Octahedron.lastTime = Time.time - Octahedron.interTime;
    });
    // The ids are cleared right after the request is sent, without waiting for it to complete.
    if (!relink)
      return;
    Octahedron.id.SetValue(null, false);
    Octahedron.gc_id.SetValue(null, false);
  }

  private static void Synchronize()
  {
    // Only saveCountServer is read first, so the full save is fetched only when the counts differ.
    FirebaseDatabase.DefaultInstance.GetReference("users").Child(Octahedron.id.content).Child("sweetsins").Child("saveCountServer").GetValueAsync().ContinueWithOnMainThread(task =>
    {
      if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled)
      {
        // A missing server count stays -1, so any local count of 0 or more differs and leads to a
        // full fetch and merge.
        int serverCount = -1;
        if (task.Result != null && task.Result.Value != null)
          serverCount = !(task.Result.Value is long) ? (int) task.Result.Value : (int) (long) task.Result.Value;
        if (SaveCentral.saveCount.content != serverCount)
        {
          Debug.Log("OCTAHEDRON DIFF");
          FirebaseDatabase.DefaultInstance.GetReference("users").Child(Octahedron.id.content).Child("sweetsins").GetValueAsync().ContinueWithOnMainThread(task2 =>
          {
            if (!task2.IsCompleted || task2.IsFaulted || task2.IsCanceled)
            {
              Octahedron.SetProcessing(false, false);
              return;
            }
            Debug.Log("OCTAHEDRON MERGE");
            if (Octahedron.enabledS)
            {
              // The run is not ended here. It ends through other code or through the watchdog.
              SaveCentral.Merge(task2.Result);
            }
            else
            {
              Octahedron.delayedResult = task2.Result;
              Octahedron.SetProcessing(false, true);
            }
          });
        }
        else if (SaveCentral.NeedsUpdate())
        {
          Debug.Log("OCTAHEDRON ONLY UPDATE");
          // For example, local 7 and server 9 give 10 for both counts before the upload.
          long larger = SaveCentral.saveCountServer.content <= SaveCentral.saveCount.content ? SaveCentral.saveCount.content : SaveCentral.saveCountServer.content;
          SaveCentral.saveCount.SetValue(larger + 1L, false);
          SaveCentral.saveCountServer.SetValue(SaveCentral.saveCount.content, false);
          Octahedron.Upload(null);
        }
        else
        {
          Debug.Log("OCTAHEDRON S'ALL GOOD MAN");
          Octahedron.SetProcessing(false, true);
        }
        // The unlock checks start as soon as the count read succeeds, even while a merge or upload
        // is still in flight.
        Octahedron.CheckUnlocks(null);
        Octahedron.isOnError = false;
      }
      else
      {
        Octahedron.SetProcessing(false, false);
        Octahedron.isOnError = true;
      }
    });
  }

  private static void CheckUnlocks(Action _endAction = null)
  {
    if (string.IsNullOrEmpty(Octahedron.id.content) || Application.internetReachability == NetworkReachability.NotReachable)
      return;
    Octahedron.CheckHappyHop(_endAction);
  }

  private static void CheckHappyHop(Action _endAction)
  {
    // The lookup runs only if the flag is unset and pet 31 is not yet available. Any existing
    // value at that path sets the flag. Both branches continue to CheckSymmetry.
    if (!Octahedron.hasHappyHop && !PetStats.PetAvailable(31))
    {
      FirebaseDatabase.DefaultInstance.GetReference("users").Child(Octahedron.id.content).Child("hop").Child("saveCountServer").GetValueAsync().ContinueWithOnMainThread(task =>
      {
        if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled && task.Result.Value != null)
          Octahedron.hasHappyHop = true;
        Octahedron.CheckSymmetry(_endAction);
      });
    }
    else
      Octahedron.CheckSymmetry(_endAction);
  }

  private static void CheckSymmetry(Action _endAction)
  {
    // Same rule as CheckHappyHop, but using pet 49. Both branches run CheckUnlocksMerge and then
    // the optional end action.
    if (!Octahedron.hasSymmetry && !PetStats.PetAvailable(49))
    {
      FirebaseDatabase.DefaultInstance.GetReference("users").Child(Octahedron.id.content).Child("symmetria").Child("saveCountServer").GetValueAsync().ContinueWithOnMainThread(task =>
      {
        if (task.IsCompleted && !task.IsFaulted && !task.IsCanceled && task.Result.Value != null)
          Octahedron.hasSymmetry = true;
        SaveCentral.CheckUnlocksMerge();
        if (_endAction == null)
          return;
        _endAction();
      });
    }
    else
    {
      SaveCentral.CheckUnlocksMerge();
      if (_endAction == null)
        return;
      _endAction();
    }
  }
}
