<%@ Page Language="VB" AutoEventWireup="false" CodeFile="setupwizard.aspx.vb" Inherits="admin_passwordresetportal_setupwizard" aspcompat="false" enableEventValidation="false" EnableSessionState="True" ValidateRequest="False" ViewStateEncryptionMode="Always" %>
<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript" src="/App_JScript/jquery-1.9.1.min.js"></script>
    <script type="text/javascript" src="/App_JScript/cs_library-8136.min.js"></script>
    <title></title>
    <asp:Literal ID="litHead" runat="server"></asp:Literal>
    <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
        <script type="text/javascript" src="../JScript/miscellaneous.js"></script>
        <script type="text/javascript">

            function viewInformation() {

                window.radopen(null, "informationWindow");

                // This returns false to the calling HTML form or ASP.NET button to cancel any default postback action
                return false;
            }

                

        </script>
    </telerik:RadCodeBlock>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadStyleSheetManager ID="RadStyleSheetManager1" runat="server">
        </telerik:RadStyleSheetManager>
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" AsyncPostBackTimeout="3600">
        </telerik:RadScriptManager>
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" AsyncPostBackTimeout="3600">
            <AjaxSettings>
                <telerik:AjaxSetting AjaxControlID="UserName">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="UserName" UpdatePanelRenderMode="Inline">
                        </telerik:AjaxUpdatedControl>
                    </UpdatedControls>
                </telerik:AjaxSetting>
                <telerik:AjaxSetting AjaxControlID="EventLogPrivUserName">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="EventLogPrivUserName" UpdatePanelRenderMode="Inline">
                        </telerik:AjaxUpdatedControl>
                    </UpdatedControls>
                </telerik:AjaxSetting>
            </AjaxSettings>
        </telerik:RadAjaxManager>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <Windows>
                <telerik:RadWindow ID="informationWindow" runat="server" NavigateUrl="information.htm">
                </telerik:RadWindow>
            </Windows>
        </telerik:RadWindowManager>



        <div id="outerPageContainer" class="outerPageContainer">


            <telerik:RadAjaxPanel ID="MainPanel" runat="server" Width="100%" Height="100%" CssClass="mainPanel">
                <div id="innerPageContainer" class="innerPageContainer" style="overflow: visible;">
                    <div id="paddingContainer" class="paddingContainer">
                        <div class="title">
                            <asp:Image ID="Image1" runat="server" ImageUrl="~/images/black-system-settings-16.png" ImageAlign="Baseline" />
                            Password Reset Portal Setup Wizard
                        </div>

                        <telerik:RadTabStrip ID="RadTabStrip1" runat="server" SelectedIndex="0" MultiPageID="RadMultiPage1" Skin="Metro"  Width="1232px" Orientation="HorizontalTop" CausesValidation="false">
                            <Tabs>
                                <telerik:RadTab Text="Password Reset Portal Settings">
                                </telerik:RadTab>
                            </Tabs>
                        </telerik:RadTabStrip>
                        <!-- no spaces between the tabstrip and multipage, in order to remove unnecessary whitespace -->
                        <telerik:RadMultiPage ID="RadMultiPage1" runat="server" SelectedIndex="0" Width="1230px" CssClass="multiPage">

                            <!-- Beginning of Password Reset Portal Settings Tab -->
                            <telerik:RadPageView ID="MiscellaneousPage" runat="server">
                                <table id="MiscellaneousTable" width="100%">
                                    <colgroup>
                                        <col style="width: 192px;" />
                                        <col style="width: 560px;" />
                                        <col style="width: 480px;" />
                                    </colgroup>
                                    <tbody>
                                        <tr>

                                            <td colspan="3" style="height: 30px; vertical-align: middle;">
                                                <b>AD/LDAP Authentication Provider</b>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label5" runat="server" Text="AD Domain NetBIOS Name">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: middle; padding-top: 10px;">
                                                <asp:TextBox ID="ADDomainNetBIOS" runat="server" Width="376px" MaxLength="50">
                                                </asp:TextBox><br />
                                                <asp:Label ID="Label7" runat="server" Text="e.g. cybenex" Style="font-style: italic; color: #777777;">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:Label ID="Label2" runat="server" Text="FQDN">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:TextBox ID="FQDN" runat="server" Width="376px" MaxLength="100">
                                                </asp:TextBox><br />
                                                <asp:Label ID="Label9" runat="server" Text="e.g. cybenex.com.au" Style="font-style: italic; color: #777777;">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:Label ID="Label17" runat="server" Text="Domain Controller FQDN">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:TextBox ID="DomainControllerFQDN" runat="server" Width="376px" MaxLength="100">
                                                </asp:TextBox><br />
                                                <asp:Label ID="Label18" runat="server" Text="e.g. adserver1.cybenex.com.au (this should only be required if you are having issues contacting the domain over restricted networks like the Internet)" Style="font-style: italic; color: #777777;">
                                                </asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label1" runat="server" Text="AD Domain LDAP Query String">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:TextBox ID="ADDomainLDAP" runat="server" Width="376px" MaxLength="100">
                                                </asp:TextBox><br />
                                                <asp:Label ID="Label8" runat="server" Text="e.g. dc=cybenex,dc=com,dc=au" Style="font-style: italic; color: #777777;">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label6" runat="server" Text="Privleged Account UserName">
                                                </asp:Label><span class="requiredField">*</span>
                                            </td>
                                            <td style="height: 30px; vertical-align: top; padding-top: 10px;"><asp:TextBox ID="UserName" runat="server" Width="356px" MaxLength="100" AutoPostBack="True">
                                                </asp:TextBox>&nbsp;<asp:ImageButton ID="HelpButton" runat="server" ImageUrl="~/images/black-information-16.png" Width="14px" Height="14px" ImageAlign="TextTop" OnClientClick="return viewInformation();" ToolTip="Click for important information about this account" TabIndex="101" CausesValidation="False" style="padding-left: 2px;" />
                                            </td>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label15" runat="server" Text="Privleged Account Password">
                                                </asp:Label><span class="requiredField">*</span>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:TextBox ID="Password" runat="server" Width="356px" TextMode="Password" AutoCompleteType="Disabled" autocomplete="off">
                                                </asp:TextBox>
                                            <asp:ImageButton ID="CheckPasswordButton1" runat="server" ImageUrl="~/images/checkpassword.png" ToolTip="Check the password matches" TabIndex="101" CausesValidation="False" OnClientClick="ShowADCheckImage1();" ImageAlign="AbsMiddle"/>
                                            </td>
                                        </tr>
                                        <tr style="position: relative;">
                                            <td colspan="3" style="height: 30px; vertical-align: middle;">
                                                <b>AD/LDAP Authentication Provider</b>
                                            </td>
                                        </tr>
                                        <tr style="position: relative;">
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label3" runat="server" Text="Domain Controller(s)">
                                                </asp:Label>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:TextBox ID="DomainControllers" runat="server" Width="326px" TextMode="MultiLine" Rows="4">
                                                </asp:TextBox>
                                            </td>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label4" runat="server" Text="Privleged Account UserName">
                                                </asp:Label><span class="requiredField">*</span>
                                            </td>
                                            <td style="height: 30px; vertical-align: top; padding-top: 10px;">
                                                <asp:TextBox ID="EventLogPrivUserName" runat="server" Width="306px" MaxLength="100" AutoPostBack="True">
                                                </asp:TextBox>
                                            </td>
                                            <td style="height: 30px; vertical-align: middle;">
                                                <asp:Label ID="Label16" runat="server" Text="Privleged Account Password">
                                                </asp:Label><span class="requiredField">*</span>
                                            </td>
                                            <td style="height: 30px; vertical-align: top;">
                                                <asp:TextBox ID="EventLogPrivPassword" runat="server" Width="306px" TextMode="Password" AutoCompleteType="Disabled" autocomplete="off">
                                                </asp:TextBox>
                                            <asp:ImageButton ID="CheckPasswordButton2" runat="server" ImageUrl="~/images/checkpassword.png" ToolTip="Check the password matches" TabIndex="101" CausesValidation="False" OnClientClick="ShowADCheckImage2();" ImageAlign="AbsMiddle"/>
                                            </td>
                                        </tr>
                                        
                                    </tbody>
                                </table>
                            </telerik:RadPageView>
                            <!-- End of Password Reset Portal Settings Tab -->
                        </telerik:RadMultiPage>
                        <div style="width: 1232px; text-align: right; padding-top: 10px;">
                            <asp:LinkButton ID="SaveButton" runat="server" CssClass="stLink2">Save</asp:LinkButton>
                        </div>

                    </div>
                </div>
        </telerik:RadAjaxPanel>

            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ADDomainNetBIOS" Display="None" ErrorMessage="AD Domain NetBIOS Name is a required field">
            </asp:RequiredFieldValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="ADDomainLDAP" Display="None" ErrorMessage="AD Domain LDAP Query String is a required field">
            </asp:RequiredFieldValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="FQDN" Display="None" ErrorMessage="FQDN is a required field">
            </asp:RequiredFieldValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="UserName" Display="None" ErrorMessage="Domain Privileged Account UserName is a required field">
            </asp:RequiredFieldValidator>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="Password" Display="None" ErrorMessage="Domain Privileged Account Password is a required field">
            </asp:RequiredFieldValidator>
            <asp:ValidationSummary ID="ValidationSummary1" runat="server" Height="67px" ShowMessageBox="true" ShowSummary="false" />
            
            
        </div>
    </form>
</body>
</html>
