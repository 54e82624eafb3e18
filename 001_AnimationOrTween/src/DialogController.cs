/*
 * Base dialog component that holds the scene objects and labels for a yes/no/description dialog;
 * its virtual show and type-change methods do nothing here until a subclass overrides them.
 */
using UnityEngine;

public class DialogController : MonoBehaviour
{

    public GameObject selfGO;
    public GameObject noGO;
    public GameObject yesGO;
    public GameObject descGo;
    public GameObject bgGO;

    public UILabel noText;
    public UILabel yesText;
    public UILabel descText;

    public enum DialogType { TwoButton, OneButton, None };
    public enum ButtonEventType { No, Yes };
    public virtual void ShowMessage(string message) { }

    public virtual void ShowMessage(string message, string yes) { }

    public virtual void ShowMessage(string message, string yes, string no) { }

    public virtual void TypeConvertTo(DialogType type) { }
}
