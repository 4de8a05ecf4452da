using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public enum CaptureMethod {
    ReadPixels_Asynch
}

/// <summary>
/// Saves the current frame and asks the player whether to share it. The question is the level's
/// "Screenshot/Question" window; uploadUrl is where an accepted picture is posted.
/// </summary>
public class ScreenCapture : MonoBehaviour {
    public string uploadUrl = "http://localhost:8080/upload";
    [HideInInspector] public string savedPath;

    void Awake() {
        Global.screen = this;
    }

    public void SaveScreenshot(CaptureMethod method, string fileName) {
        Directory.CreateDirectory(Application.persistentDataPath);
        savedPath = Path.Combine(Application.persistentDataPath, fileName);
        Application.CaptureScreenshot(savedPath);
        Question().SetActive(true);
    }

    public void HideAskQuestion() {
        Question().SetActive(false);
    }

    /// <summary>Posts the saved picture, then closes the question and resumes play.</summary>
    public IEnumerator UploadFileCo() {
        WWWForm form = new WWWForm();
        form.AddBinaryData("file", File.ReadAllBytes(savedPath), Path.GetFileName(savedPath), "image/jpeg");
        WWW upload = new WWW(uploadUrl, form);
        yield return upload;

        print(upload.error == null ? "Screenshot uploaded." : "Screenshot upload failed: " + upload.error);
        Time.timeScale = 1;
        HideAskQuestion();
        GameObject.Find("PhotoButton").GetComponent<Image>().enabled = true;
    }

    GameObject Question() {
        return GameObject.Find("Screenshot").transform.FindChild("Question").gameObject;
    }
}
