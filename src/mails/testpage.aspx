<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="testpage.aspx.cs" Inherits="EvdaDex.mails.testpage" %>
<!DOCTYPE html>
<html>
<head><title>testpage</title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
