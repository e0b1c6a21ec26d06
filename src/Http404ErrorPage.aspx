<%@ Page Language="C#" Inherits="TramBTS.Http404ErrorPage" CodeBehind="TramBTS/Http404ErrorPage.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Không tìm thấy trang</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Không tìm thấy trang</h1>
        <p>Trang bạn yêu cầu không tồn tại. <a href="Index.aspx">Về trang chủ</a></p>
    </form>
</body>
</html>
