using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {

    /// <summary>
    /// 何秒後にシーン遷移するか。0の場合は即時遷移。
    /// </summary>
    [SerializeField]
    private float waitTime = 0;

    /// <summary>
    /// 遷移先のシーン名.
    /// </summary>
    [SerializeField]
    private string sceneName = string.Empty;

	// Use this for initialization
	IEnumerator Start () {
        // 指定時間待つ.
        yield return new WaitForSeconds(waitTime);

        // 指定したシーン更新.
        if (!string.IsNullOrEmpty(sceneName))
        {
            // An empty scene name only waits and stays in the current scene.
            Application.LoadLevel(sceneName);
        }
	}
	
}
