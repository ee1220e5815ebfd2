/*
 * Fills a Text component with localized text looked up by a stored id. The UpdateText overloads
 * replace the id and then refresh.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextLocalize : MonoBehaviour {
  [SerializeField, HideInInspector]
  string defaultId;

  public string ID {
    get { return defaultId; }
  }

  void Start() {
    UpdateText();
  }

  public System.Func<string, string> Modify = DefaultModify;
  public static string DefaultModify(string text) {
    return text;
  }

  public void UpdateText(GoogleFu.Localize.rowIds id) {
    defaultId = id.ToString();
    UpdateText();
  }

  public void UpdateText(string id) {
    defaultId = id;
    UpdateText();
  }

  public void UpdateText() {
    var text = GetComponent<Text>();
    var localizedText = UnityUtility.SingletonMonoBehaviour<Localize>.SharedInstance.GetText(defaultId);
    // Turns the literal two-character sequence backslash n into a real newline. The result then
    // passes through Modify, which returns it unchanged by default.
    text.text = Modify(localizedText.Replace(@"\n", "\n"));
  }
}
