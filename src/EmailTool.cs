/*
 * Builds support e-mail text and opens it in the device's mail app through a mailto URL.
 * EmailSubject and EmailBody gather product, version, device and screen details, and
 * SendEmailCross escapes them.
 */
using UnityEngine;

public static class EmailTool
{
    public static void SendEmailCross(string email, string subject, string body)
    {
        System.Func<string, string> escape = url =>
        {
            // EscapeURL turns spaces into '+', which mail apps show as a literal plus, so each
            // becomes %20: "bad jump" gives "bad%20jump".
            return WWW.EscapeURL(url).Replace("+", "%20");
        };

        subject = escape(subject);
        body = escape(body);

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    public static string EmailSubject()
    {
        return Application.productName + " V" + Application.version + " " + SystemInfo.deviceModel;
    }

    public static string EmailBody(string info)
    {
        info = info + "\nApp version=" + Application.version;
        info = info + "\nDevice type=" + SystemInfo.deviceType;
        info = info + "\nDevice model=" + SystemInfo.deviceModel;
        info = info + "\nDevice os=" + SystemInfo.operatingSystem;
        info = info + "\nDevice id=" + SystemInfo.deviceUniqueIdentifier;
        info = info + "\nScreen=" + Screen.width + "*" + Screen.height;
        info = info + "\nLauguage=" + Application.systemLanguage;
        info = info + "\n";
        return info;
    }
}
