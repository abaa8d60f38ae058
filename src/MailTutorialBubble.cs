/*
 * Keeps a mail tutorial popup hidden at start. Show brings it up after a delay only while the mail
 * tutorial is unseen and the ruby tutorial is seen. Closing it through the wired button hides it
 * and marks it seen.
 */
using UnityEngine;

public class MailTutorialBubble : MonoBehaviour
{
    public UIButton closeClickAnywhere;

    bool displayed;

    void Awake(){
        if(closeClickAnywhere){
            EventDelegate.Set (closeClickAnywhere.onClick, Close);
        }
    }

    void Start(){
        NGUITools.SetActive (gameObject, false);
    }

    void ScheduleShow(){
        int mailTuto = Prefs.GetInt (PrefsKind.MailTutorialSeen);
        if (mailTuto == 0) {
            // displayed is set only when a show is scheduled, so a Show call made before the ruby
            // tutorial is seen can still succeed on a later call.
            if (Prefs.GetInt (PrefsKind.RubyTutorialSeen) != 0) {
                displayed = true;
                UIUtils.SetTimeout (StartAnimation, 2000);
            }
        }
    }

    public void Show(){
        if (displayed == false) {
            ScheduleShow ();
        }
    }

    void StartAnimation(){
        NGUITools.SetActive (gameObject, true);
    }

    void OpenMailScreen(){
        NGUITools.SetActive (gameObject, false);
    }

    void CloseAnimation(){
        NGUITools.SetActive (gameObject, false);
        Prefs.SetInt (PrefsKind.MailTutorialSeen, 1);
    }

    void Close(){
        NGUITools.SetActive (gameObject, false);
        // Storing 1 makes ScheduleShow skip all later shows, since it continues only on 0.
        Prefs.SetInt (PrefsKind.MailTutorialSeen, 1);
    }
}
