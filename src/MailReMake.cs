/*
 * On each enable, asks the child MailTable to run MailOpen.
 */
using UnityEngine;

public class MailReMake : MonoBehaviour {
  void OnEnable()
    {
          transform.FindChild("MailTable").SendMessage("MailOpen");
    }
}
