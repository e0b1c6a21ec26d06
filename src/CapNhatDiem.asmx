<%@ WebService Language="C#" Class="TramBTS.CapNhatDiem" CodeBehind="TramBTS/CapNhatDiem.asmx.cs" %>
