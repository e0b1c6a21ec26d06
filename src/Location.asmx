<%@ WebService Language="C#" Class="TramBTS.Location" CodeBehind="TramBTS/Location.asmx.cs" %>
