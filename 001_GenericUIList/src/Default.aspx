<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="GenericUIList._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>Native place: <asp:DropDownList ID="ddlNativePlace" runat="server" /></p>
    <p>Hobbies: <asp:CheckBoxList ID="chkHobbies" runat="server" /></p>
    <p>Gender: <asp:RadioButtonList ID="rbGender" runat="server" /></p>
    <asp:Button runat="server" Text="Submit" />
</asp:Content>
