<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="email.aspx.cs" Inherits="EvdaDex.mails.email" %>
<!DOCTYPE html>
<html>
<head><title>EvdaDex</title></head>
<body>
    <form id="form1" runat="server">
        <div><asp:Literal ID="lblbody" runat="server"></asp:Literal></div>
        <div><asp:Literal ID="lblsignature" runat="server"></asp:Literal></div>
    </form>
</body>
</html>
