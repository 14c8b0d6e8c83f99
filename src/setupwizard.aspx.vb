' Edits nine settings of a password-reset portal and keeps them in an XML file under App_Data.
' SettingsFields lists the boxes once, so Page_Load and SaveButton_Click walk the same fields and
' use each box's ID as its element name. Password-mode boxes are encrypted with DPAPI in
' CurrentUser scope on save and decrypted when the page is first opened. Page_Init wires the
' events: a changed account name gets the domain prefix, and two check buttons try a directory
' bind with one account's name and password.
Imports System
Imports System.DirectoryServices
Imports System.IO
Imports System.Security.Cryptography
Imports System.Text
Imports System.Web.UI.WebControls
Imports System.Xml.Linq

Partial Class admin_passwordresetportal_setupwizard
    Inherits System.Web.UI.Page

    ' The saved settings: one element for each field, named by the field's ID; the passwords encrypted for the account the site runs as
    Private ReadOnly Property SettingsFile As String
        Get
            Return Server.MapPath("~/App_Data/settings.xml")
        End Get
    End Property

    ''' <summary>
    ''' Each box's ID is also its element name in settings.xml, so renaming a box's ID changes which
    ''' element it reads and writes.
    ''' </summary>
    Private Function SettingsFields() As TextBox()
        Return {ADDomainNetBIOS, FQDN, DomainControllerFQDN, ADDomainLDAP, UserName, Password, DomainControllers, EventLogPrivUserName, EventLogPrivPassword}
    End Function

    ''' <summary>
    ''' The two check buttons share CheckPassword through lambdas that fix which name and password
    ''' pair each one tests.
    ''' </summary>
    Protected Sub Page_Init(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Init
        AddHandler SaveButton.Click, AddressOf SaveButton_Click
        AddHandler UserName.TextChanged, AddressOf PrivilegedUserName_TextChanged
        AddHandler EventLogPrivUserName.TextChanged, AddressOf PrivilegedUserName_TextChanged
        AddHandler CheckPasswordButton1.Click, Sub() CheckPassword(UserName, Password)
        AddHandler CheckPasswordButton2.Click, Sub() CheckPassword(EventLogPrivUserName, EventLogPrivPassword)
    End Sub

    Protected Sub Page_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles Me.Load
        ' Only on the first request: on a postback the boxes already hold the posted values, which
        ' reloading would overwrite.
        If Not IsPostBack AndAlso File.Exists(SettingsFile) Then
            Dim settings As XElement = XElement.Load(SettingsFile)
            For Each field As TextBox In SettingsFields()
                field.Text = settings.Element(field.ID).Value
                ' Reverses the save step: base64 to bytes, then DPAPI Unprotect with the same
                ' scope and no entropy, then UTF-8 text.
                If field.TextMode = TextBoxMode.Password Then field.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(field.Text), Nothing, DataProtectionScope.CurrentUser))
            Next
        End If
        ' Password boxes render no text of their own: their value attribute keeps what they hold across postbacks
        Password.Attributes("value") = Password.Text
        EventLogPrivPassword.Attributes("value") = EventLogPrivPassword.Text
    End Sub

    Protected Sub SaveButton_Click(ByVal sender As Object, ByVal e As System.EventArgs)
        ' When any validator on the page fails, nothing is written and the earlier file stays as
        ' it was.
        If Not Page.IsValid Then Return
        Dim settings As New XElement("settings")
        For Each field As TextBox In SettingsFields()
            ' A password box gets base64 of its DPAPI ciphertext, any other box its text as typed,
            ' so a password such as "Saved-1" never appears in the file.
            settings.Add(New XElement(field.ID, If(field.TextMode = TextBoxMode.Password, Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(field.Text), Nothing, DataProtectionScope.CurrentUser)), field.Text)))
        Next
        ' Does nothing when App_Data already exists; Save then replaces the whole file.
        Directory.CreateDirectory(Server.MapPath("~/App_Data"))
        settings.Save(SettingsFile)
        RadAjaxManager1.Alert("The settings have been saved")
    End Sub

    ' Qualifies a privileged account name with the AD Domain NetBIOS Name, as a Windows logon name (DOMAIN\name)
    Protected Sub PrivilegedUserName_TextChanged(ByVal sender As Object, ByVal e As System.EventArgs)
        Dim field As TextBox = CType(sender, TextBox)
        ' Left as typed when it is empty, when no NetBIOS name is set, or when it already has a
        ' backslash or an @; so "helpdesk" with NetBIOS name "CORP" becomes "CORP\helpdesk", while
        ' "OTHER\helpdesk" is kept.
        If field.Text <> "" AndAlso ADDomainNetBIOS.Text <> "" AndAlso Not field.Text.Contains("\") AndAlso Not field.Text.Contains("@") Then
            field.Text = ADDomainNetBIOS.Text & "\" & field.Text
        End If
    End Sub

    ' Binds to the domain with a privileged account's name and password, as typed in the form
    Private Sub CheckPassword(ByVal accountName As TextBox, ByVal accountPassword As TextBox)
        ' An empty password is answered without contacting the directory.
        If accountPassword.Text = "" Then
            RadAjaxManager1.Alert("The password does not match: no password was given")
            Return
        End If
        ' The Domain Controller FQDN wins; only when it is empty does the domain's FQDN serve as
        ' the server.
        Dim domainController As String = If(DomainControllerFQDN.Text <> "", DomainControllerFQDN.Text, FQDN.Text)
        Try
            Using entry As New DirectoryEntry("LDAP://" & domainController & "/" & ADDomainLDAP.Text, accountName.Text, accountPassword.Text)
                entry.RefreshCache()
            End Using
            RadAjaxManager1.Alert("The password matches")
        Catch ex As Exception
            ' Every failure ends here with the exception's own message, such as "Invalid
            ' Credentials" for a wrong password.
            RadAjaxManager1.Alert("The password does not match: " & ex.Message)
        End Try
    End Sub

End Class
