/*
 * Shows a splash screen that loads the menu scene once more than three seconds have passed and
 * quits on Escape. Message parses a JSON string into VersionInfo and shows its versionName in the
 * lb_version label.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;

public class SplashScene : MonoBehaviour {

    float delayChange;

    Text lb_version;

    void Start () {
        // A Text object named lb_version must be in the scene, since Message writes to this
        // reference.
        lb_version = GameObject.Find("lb_version").GetComponent<Text>();
    }

    void Update () {
        delayChange += Time.deltaTime;
        if(delayChange > 3f) {
            SceneManager.LoadScene(SceneName.MenuScene.ToString());
        }
        //戻るキー
        if(Input.GetKeyUp(KeyCode.Escape)) {
            Application.Quit();
        }
    }

    //バージョン情報取得
    void Message(string message) {
        // The JSON keys versionCode and versionName fill the matching VersionInfo properties.
        VersionInfo versionInfo = JsonMapper.ToObject<VersionInfo>(message);
        lb_version.text = versionInfo.versionName;
    }
}

public class VersionInfo
{
    /// <summary>
    /// 内部バージョン名取得
    /// </summary>
    public int versionCode { get; set; }

    /// <summary>
    /// バージョン名取得
    /// </summary>
    public string versionName { get; set; }
}
