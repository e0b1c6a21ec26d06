<%@ Page Language="C#" Inherits="Default" CodeBehind="Default.aspx.cs" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Quản lý điểm chợ</title>
</head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
