/*
 * Drives two overlays. Start clones the new-record banner once, parks it 5 units left of
 * NewRecord_Position and hides it. CheckNewRecord compares Global.score with the saved score for
 * Global.level; the first time the score is higher, it tweens the banner in, queues a delayed
 * tween out and switches the banner off after 2.5 seconds. ShowLoading clones the loading prefab
 * under the "Global" object, fades it in, runs the caller's action at full opacity, then fades it
 * out and destroys it. While an overlay exists, _loading is non-null and blocks a second one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ObraNor;

public class MenuControl : MonoBehaviour
{
    public GameObject loading = null;

    [HideInInspector] public bool NewRecord_HasShowed = false;
    public Transform NewRecord_Prefab;
    public Vector3 NewRecord_Position = new Vector3(0.15f, 0.78f, 0);

    /// <summary>
    /// Shared iTween argument table. The time and easetype entries persist across moves, while the
    /// position and delay entries are replaced for each move.
    /// </summary>
    private Hashtable NewRecord_Hash;

    private GameObject _loading;
    private Text _loadingText;
    private Image _loadingImage;
    private float _loadingTime = 0.08f;
    private System.Action _loadingAction;
    
	private void Start ()
    {
        NewRecordInit();
        NewRecord_Prefab.gameObject.SetActive(false);
    }

	public void CheckNewRecord()
    {
        // The comparison is strictly greater, so equalling the saved best does not count. Once the
        // flag is set, no later score shows the banner again, and nothing in this class clears the
        // flag.
        if (!NewRecord_HasShowed && Global.score > Global.save.GetScoreByLevel(Global.level))
        {
            NewRecord_HasShowed = true;
            ShowNewRecord();
        }
    }
    #region NewRecord
    private void NewRecordInit()
    {
        NewRecord_Hash = new Hashtable();
        NewRecord_Hash.Add("time", 0.5f);
        NewRecord_Hash.Add("easetype", "easeoutbounce");

        InstantiateNewRecord();
    }

    private void InstantiateNewRecord()
    {
        if (NewRecord_Prefab == null)
            return;

        // The field is overwritten with the spawned instance, so later calls move the clone rather
        // than the prefab asset.
        NewRecord_Prefab = Instantiate(NewRecord_Prefab, NewRecord_Position + Vector3.left * 5, Quaternion.identity) as Transform;
        NewRecord_Prefab.parent = GameObject.Find("Global").transform;
    }

    private void ShowNewRecord()
    {
        if (NewRecord_Prefab.gameObject == null)
            return;

        NewRecord_Prefab.gameObject.SetActive(true);

        // Hashtable.Add throws when a key already exists, so old keys are removed first; removing
        // delay also lets the entry tween start at once.
        if (NewRecord_Hash.ContainsKey("position"))
            NewRecord_Hash.Remove("position");
        if (NewRecord_Hash.ContainsKey("delay"))
            NewRecord_Hash.Remove("delay");

        NewRecord_Hash.Add("position", NewRecord_Position);
        iTween.MoveTo(NewRecord_Prefab.gameObject, NewRecord_Hash);

        HideNewRecord();
    }

    private void HideNewRecord()
    {
        if (NewRecord_Prefab.gameObject == null)
            return;

        if (NewRecord_Hash.ContainsKey("position"))
            NewRecord_Hash.Remove("position");
        // The 2 s delay plus the 0.5 s tween time matches the 2.5 s wait in DisableNewRecord
        // before the banner is switched off.
        NewRecord_Hash.Add("delay", 2f);
        NewRecord_Hash.Add("position", NewRecord_Position + Vector3.left * 20);
        iTween.MoveTo(NewRecord_Prefab.gameObject, NewRecord_Hash);
        StartCoroutine("DisableNewRecord");
    }

    IEnumerator DisableNewRecord()
    {
        yield return new WaitForSeconds(2.5f);
        NewRecord_Prefab.gameObject.SetActive(false);
    }
    #endregion

    #region Loading

    public void ShowLoading(System.Action action = null)
    {
        
        // With no prefab, or with an overlay already running, the call does nothing and the action
        // is not run.
        if (loading == null || _loading != null)
            return;

        _loadingAction = action;
        _loading = Instantiate(loading) as GameObject;

        if (_loading == null)
        {
            if (action != null)
                action();
            return;
        }

        if(GameObject.Find("Global") != null)
            _loading.transform.parent = GameObject.Find("Global").transform;

        _loadingImage = _loading.transform.FindChild("Loading").FindChild("Image").GetComponent<Image>();
        _loadingText = _loading.transform.FindChild("Loading").FindChild("Text").GetComponent<Text>();

        // If starting the coroutine throws, the overlay is removed and the action runs directly,
        // so the caller's work still happens.
        try
        {
            StartCoroutine(ShowLoadingPrefab());
        }
        catch
        {
            Destroy(_loading);
            _loading = null;
            if (action != null)
                action();
        }
    }

    IEnumerator ShowLoadingPrefab()
    {
        float i = 0;
        // Colour is assigned before alpha is raised, so the first step shows alpha 0; with i
        // stepping by 0.1, the fade takes about ten waits of _loadingTime.
        Color imageBaseColor = new Color(0f, 0f, 0f, 0f);
        Color textBaseColor = new Color(1f, 1f, 1f, 0f);
        while (i < 1)
        {
            yield return DSUtils.DSWait(_loadingTime);
            _loadingImage.color = imageBaseColor;
            _loadingText.color = textBaseColor;
            imageBaseColor.a += 0.1f;
            textBaseColor.a += 0.1f;
            i += 0.1f;
        }
        // The action runs at full opacity, between fade-in and fade-out, so whatever it changes
        // happens while the overlay covers the view.
        if (_loadingAction != null)
            _loadingAction();
        StartCoroutine(HideLoadingPrefab());
    }
    IEnumerator HideLoadingPrefab()
    {
        float i = 1;
        Color imageBaseColor = new Color(0f, 0f, 0f, 1f);
        Color textBaseColor = new Color(1f, 1f, 1f, 1f);
        while (i > 0)
        {
            yield return DSUtils.DSWait(_loadingTime);
            _loadingImage.color = imageBaseColor;
            _loadingText.color = textBaseColor;
            imageBaseColor.a -= 0.1f;
            textBaseColor.a -= 0.1f;
            i -= 0.1f;
        }

        // Clearing _loading lets ShowLoading run again.
        Destroy(_loading);
        _loading = null;
    }
    #endregion
}
