/*
 * Pages the level menu sideways: each child is one page, and the whole object slides by offset per
 * step with an iTween that ignores the time scale. Move and the startup restore of the saved page
 * both set Global.isMenuMove until the slide ends, and other buttons check that flag to ignore
 * presses. CheckPage hides the arrow that points past the first or last page.
 */
using UnityEngine;
using System.Collections;
using ObraNor;

public class MainMenuControl : MonoBehaviour {
    public Transform next, previous;
    public int maxPage;
    public float offset;

    public int currentPage = 1;

    Hashtable hash;

    void Awake() {
        Global.mainMenuControl  =this;
    }

    void Start() {
        // Overwrites the inspector value with one page per child.
        maxPage = transform.childCount;
        hash = new Hashtable();
        hash.Add("time", 0.4f);
        hash.Add("easetype", "easeoutbounce");
        hash.Add("ignoretimescale", true);
        CheckLastPageShowed();
        CheckPage();
    }

    public void Move(bool isNext = false) {
        Global.isMenuMove = true;
        // The hash is reused between moves, so the old target must be removed first; Hashtable.Add
        // throws on a duplicate key.
        if (hash.ContainsKey("position")) {
            hash.Remove("position");
        }
        if (isNext) {
            // Targets are relative to the current position: with offset 10 at x 0, going next
            // targets x -10 and page 2.
            hash.Add("position", transform.position - new Vector3(offset, 0, 0));
            currentPage++;
        }
        else {
            hash.Add("position", transform.position + new Vector3(offset, 0, 0));
            currentPage--;
        }
        iTween.MoveTo(gameObject, hash);
        if (Global.save != null) {
            // Saves the page so the menu reopens on it.
            Global.save.SetCurrentPageMenu(currentPage);
        }
        CheckPage();
        StartCoroutine(RestartIsMenuMove());
    }

    void CheckPage() {
        if (currentPage == 1) {
            previous.gameObject.SetActive(false);
            next.gameObject.SetActive(true);
        }
        else if (currentPage == maxPage) {
            previous.gameObject.SetActive(true);
            next.gameObject.SetActive(false);
        }
        else {
            previous.gameObject.SetActive(true);
            next.gameObject.SetActive(true);
        }
    }

    IEnumerator RestartIsMenuMove() {
        // Matches the 0.4 s tween time in real time, as the tween ignores the time scale, so
        // input unlocks when the slide ends.
        yield return DSUtils.DSWait(0.4f);
        Global.isMenuMove = false;
    }

    void CheckLastPageShowed() {
		if (Global.save == null) {
			return;
		}
        
		int page = Global.save.GetCurrentPageMenu();

        if (page <= 1) {
            return;
        }
        Global.isMenuMove = true;
        // Jumps to the saved page without a tween: page 3 with offset 10 shifts x by -20. Pages of
        // 1 or less returned above.
        transform.position -= new Vector3(offset * (page - 1), 0, 0);
        currentPage = page;
        CheckPage();
        StartCoroutine(RestartIsMenuMove());
    }
}
