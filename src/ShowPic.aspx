<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowPic.aspx.cs" Inherits="xscj_sql.ShowPic" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
