/// <summary>
/// Chứa tất cả các hàm có thể sử dụng lại
/// </summary>
public class Common
{
    public Common() { }

    /// <summary>
    /// Template trả về dữ liệu dạng json
    /// </summary>
    public static string ReturnJson(object o)
    {
        System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
        return serializer.Serialize(o);
    }
}
