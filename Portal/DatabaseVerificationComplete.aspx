<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="DatabaseVerificationComplete.aspx.cs" Inherits="DatabaseVerificationComplete" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h3>Database Verification Complete</h3>
    <p>Thank you. Your verification of the databases has been recorded.</p>
</asp:Content>
