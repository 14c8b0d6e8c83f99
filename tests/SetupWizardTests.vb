' Drives the page over HTTP with HttpClient, posting form fields named like the page's boxes.
' PostBack fetches the page first to copy its view state, then posts the form. __EVENTTARGET names
' the box or button whose event should run, and a check-button click is sent as .x and .y
' coordinates, as an image input posts it. FieldValue reads back what a field renders, so each
' check looks at the HTML. GoodForm gives a complete valid form that each test alters, and
' tick-based values keep one run's results apart from an earlier run's.
Imports System.Net
Imports System.Net.Http
Imports System.Text.RegularExpressions
Imports Xunit

' Drives the running site over HTTP as a browser without script would. test.sh starts it, and the domain controller's
' stand-in with the accounts CYBENEX\admin=Secret1 and CYBENEX\events=Secret2 on 127.0.0.1:3890.
Public Class SetupWizardTests
    ''' <summary>
    ''' The SITE environment variable overrides the base address, which defaults to local port 8080.
    ''' </summary>
    Private Shared ReadOnly PageUrl As String = If(Environment.GetEnvironmentVariable("SITE"), "http://127.0.0.1:8080") & "/setupwizard.aspx"
    Private ReadOnly client As New HttpClient()

    ' The nine fields filled well, with passwords that the stand-in's accounts don't have
    Private Shared Function GoodForm() As Dictionary(Of String, String)
        Return New Dictionary(Of String, String) From {
            {"ADDomainNetBIOS", "CYBENEX"}, {"FQDN", "cybenex.com.au"}, {"DomainControllerFQDN", "127.0.0.1:3890"},
            {"ADDomainLDAP", "dc=cybenex,dc=com,dc=au"}, {"UserName", "CYBENEX\admin"}, {"Password", "Saved-1"},
            {"DomainControllers", "adserver1.cybenex.com.au"}, {"EventLogPrivUserName", "CYBENEX\events"}, {"EventLogPrivPassword", "Saved-2"}}
    End Function

    ' Opens the page, then posts its form back with the page's view state
    Private Async Function PostBack(form As Dictionary(Of String, String)) As Task(Of String)
        Dim page As String = Await client.GetStringAsync(PageUrl)
        ' When no view state field is found, a failed Match yields an empty group, so an empty
        ' __VIEWSTATE is posted.
        form("__VIEWSTATE") = Regex.Match(page, "id=""__VIEWSTATE"" value=""([^""]*)""").Groups(1).Value
        Dim response As HttpResponseMessage = Await client.PostAsync(PageUrl, New FormUrlEncodedContent(form))
        ' Any answer other than 200, such as a server error page, fails the test here.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode)
        Return Await response.Content.ReadAsStringAsync()
    End Function

    ' What a field shows: its input's value attribute, or its textarea's text
    Private Shared Function FieldValue(page As String, name As String) As String
        ' Group 1 is the tag name; group 2 is the text from the end of the opening tag up to the
        ' next '<', which for a textarea is its content.
        Dim field As Match = Regex.Match(page, "<(input|textarea)[^>]*\bname=""" & name & """[^>]*>([^<]*)")
        ' Passing the name as the message shows which field was missing.
        Assert.True(field.Success, name)
        If field.Groups(1).Value = "textarea" Then Return WebUtility.HtmlDecode(field.Groups(2).Value.Trim())
        Return WebUtility.HtmlDecode(Regex.Match(field.Value, "\bvalue=""([^""]*)""").Groups(1).Value)
    End Function

    <Fact>
    Public Async Function PageOpensWithItsTabAndFields() As Task
        Dim response As HttpResponseMessage = Await client.GetAsync(PageUrl)
        Dim page As String = Await response.Content.ReadAsStringAsync()
        Assert.Equal(HttpStatusCode.OK, response.StatusCode)
        Assert.Contains("Password Reset Portal Settings", page)
        For Each name As String In GoodForm().Keys
            ' Called only for its assertion that each of the nine fields is rendered.
            FieldValue(page, name)
        Next
        Assert.Contains("id=""SaveButton""", page)
    End Function

    <Fact>
    Public Async Function SavedSettingsShowWhenThePageOpensAgain() As Task
        Dim form As Dictionary(Of String, String) = GoodForm()
        ' Ticks make the saved value differ on each run, so the comparison below cannot pass on an
        ' earlier run's file.
        form("DomainControllers") = "adserver" & DateTime.Now.Ticks
        form("__EVENTTARGET") = "SaveButton"
        Assert.Contains("The settings have been saved", Await PostBack(form))
        ' The passwords are not stored as typed
        Dim stored As String = IO.File.ReadAllText(IO.Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "src", "App_Data", "settings.xml"))
        Assert.DoesNotContain(form("Password"), stored)
        Assert.DoesNotContain(form("EventLogPrivPassword"), stored)
        Dim page As String = Await client.GetStringAsync(PageUrl)
        For Each name As String In GoodForm().Keys
            ' This GET is a fresh request rather than a postback, so the values come from the
            ' file, with the passwords decrypted.
            Assert.Equal(form(name), FieldValue(page, name))
        Next
    End Function

    <Fact>
    Public Async Function SaveWithARequiredFieldEmptyStoresNothing() As Task
        Dim form As Dictionary(Of String, String) = GoodForm()
        form("ADDomainNetBIOS") = ""
        ' A fresh FQDN shows whether anything from this post was saved: a refused save leaves an
        ' earlier FQDN in place.
        form("FQDN") = "refused" & DateTime.Now.Ticks
        form("__EVENTTARGET") = "SaveButton"
        Assert.DoesNotContain("The settings have been saved", Await PostBack(form))
        Assert.NotEqual(form("FQDN"), FieldValue(Await client.GetStringAsync(PageUrl), "FQDN"))
    End Function

    ''' <summary>
    ''' A plain name gets the NetBIOS prefix, a name with @ or a backslash is kept, and with no
    ''' NetBIOS name it stays as typed.
    ''' </summary>
    <Theory>
    <InlineData("UserName", "CYBENEX", "helpdesk", "CYBENEX\helpdesk")>
    <InlineData("EventLogPrivUserName", "CYBENEX", "events@cybenex.com.au", "events@cybenex.com.au")>
    <InlineData("UserName", "CYBENEX", "OTHER\helpdesk", "OTHER\helpdesk")>
    <InlineData("EventLogPrivUserName", "", "helpdesk", "helpdesk")>
    Public Async Function ChangedAccountNameIsQualifiedWithTheDomain(box As String, netBios As String, typed As String, expected As String) As Task
        Dim form As Dictionary(Of String, String) = GoodForm()
        form("ADDomainNetBIOS") = netBios
        form(box) = typed
        ' The posted text differs from what the fetched page held, which is what raises
        ' TextChanged on the server.
        form("__EVENTTARGET") = box
        Assert.Equal(expected, FieldValue(Await PostBack(form), box))
    End Function

    <Theory>
    <InlineData("CheckPasswordButton1", "Password", "Secret1", "127.0.0.1:3890", "The password matches")>
    <InlineData("CheckPasswordButton1", "Password", "wrong", "127.0.0.1:3890", "The password does not match: Invalid Credentials")>
    <InlineData("CheckPasswordButton1", "Password", "", "127.0.0.1:3890", "The password does not match: no password was given")>
    <InlineData("CheckPasswordButton2", "EventLogPrivPassword", "Secret2", "", "The password matches")>
    Public Async Function CheckPasswordAnswersWhetherItMatchesTheDomain(button As String, passwordField As String, password As String, domainControllerFQDN As String, expected As String) As Task
        Dim form As Dictionary(Of String, String) = GoodForm()
        ' Without a Domain Controller FQDN the check goes to the FQDN
        form("FQDN") = "127.0.0.1:3890"
        ' An empty value sends the check to the FQDN set above, which names the same server.
        form("DomainControllerFQDN") = domainControllerFQDN
        form(passwordField) = password
        ' The presence of these coordinate keys is what makes the page raise that button's Click.
        form(button & ".x") = "1"
        form(button & ".y") = "1"
        Assert.Contains("alert(""" & expected & """)", Await PostBack(form))
    End Function

    <Fact>
    Public Async Function InformationButtonOpensTheInformationWindow() As Task
        Dim page As String = Await client.GetStringAsync(PageUrl)
        Assert.Contains("onclick=""return viewInformation();""", page)
        Assert.Contains("window.radopen = function", page)
        ' Reads the information window's URL from the radopen map on the page, then resolves it
        ' against the page URL in case it is relative.
        Dim url As String = Regex.Match(page, """informationWindow"": ""([^""]+)""").Groups(1).Value
        Assert.Contains("privileged account", Await client.GetStringAsync(New Uri(New Uri(PageUrl), url)))
    End Function
End Class
