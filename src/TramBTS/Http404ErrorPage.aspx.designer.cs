namespace TramBTS {
public partial class Http404ErrorPage {
    

    /// <summary>
    /// Điều khiển form1.
    /// </summary>
    /// <remarks>
    /// Trường được tạo tự động.
    /// Để thay đổi, hãy di chuyển khai báo trường từ tệp thiết kế sang tệp mã phía sau.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
}
