<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="test.aspx.cs" Inherits="EvdaDex.test" %>
<!DOCTYPE html>
<html>
<head><title>test</title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
