/*
 * Sets the mail window's title, info and count labels from the string table on each enable. The
 * count reads as a prefix, the mail count and /99, and MailCountReParse refreshes only that label.
 */
using UnityEngine;

public class MailUI_Set : MonoBehaviour {
    public UILabel TitleLabel;
    public UILabel MasInfo;
    public UILabel MasCount;
    void OnEnable()
    {
        TitleLabel.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 91016).Title;
        MasCount.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90216).Title + MailInfo.MailData.Count + "/99";
        MasInfo.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90217).Title;
    }
    public void MailCountReParse()
    {
        MasCount.text = StringInfo_GARNEREL.StringInfoData.Find(item => item.id == 90216).Title + MailInfo.MailData.Count + "/99";
    }
}
