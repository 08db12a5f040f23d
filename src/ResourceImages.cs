using System.Drawing;

// Stand-in for the program's hidden images, which are not part of this source: every image is a
// blank placeholder, and the licence check's public key is an empty placeholder.
public static class ResourceImages
{
    private static Image Blank()
    {
        // Each call returns a new 16 by 16 bitmap, so callers never share an image and disposing
        // one affects no other.
        return new Bitmap(16, 16);
    }

    public static string LicensePublicKey() { return string.Empty; }

    /// <summary>
    /// Every image method goes through Blank, so in a larger box such as the About dialog's 43 by
    /// 37 icon the image is drawn at 16 by 16 in the top-left corner.
    /// </summary>
    public static Image AttachmentsImage() { return Blank(); }
    public static Image BuyNowImage() { return Blank(); }
    public static Image ClearImage() { return Blank(); }
    public static Image ConvertImage() { return Blank(); }
    public static Image DeselectImage() { return Blank(); }
    public static Image DetailsImage() { return Blank(); }
    public static Image EmlImage() { return Blank(); }
    public static Image ExitImage() { return Blank(); }
    public static Image HeaderImage() { return Blank(); }
    public static Image HelpImage() { return Blank(); }
    public static Image HtmlImage() { return Blank(); }
    public static Image InfoImage() { return Blank(); }
    public static Image LicenseImage() { return Blank(); }
    public static Image LogoImage() { return Blank(); }
    public static Image MailImage() { return Blank(); }
    public static Image MhtmlImage() { return Blank(); }
    public static Image MsgImage() { return Blank(); }
    public static Image OpenImage() { return Blank(); }
    public static Image RtfImage() { return Blank(); }
    public static Image SaveAsEmlIcon() { return Blank(); }
    public static Image SaveAsHtmlIcon() { return Blank(); }
    public static Image SaveAsMhtmlIcon() { return Blank(); }
    public static Image SaveAsMsgIcon() { return Blank(); }
    public static Image SaveAsTxtIcon() { return Blank(); }
    public static Image SaveImage() { return Blank(); }
    public static Image SearchImage() { return Blank(); }
    public static Image SelectAllImage() { return Blank(); }
    public static Image SelectImage() { return Blank(); }
    public static Image StopImage() { return Blank(); }
}
