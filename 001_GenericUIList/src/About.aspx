<%@ Page Title="About" Language="C#" MasterPageFile="~/Site.Master" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>Lists native places, hobbies and genders from the Master table.</p>
</asp:Content>
