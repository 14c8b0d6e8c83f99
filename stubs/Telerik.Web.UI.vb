' Stand-in for Telerik UI for ASP.NET AJAX (Telerik.Web.UI.dll), which no registry serves: only the controls and
' members that setupwizard.aspx uses, as plain server controls. Ordinary postbacks, no AJAX.
Imports System.Collections.Generic
Imports System.Linq
Imports System.Web
Imports System.Web.UI
Imports System.Web.UI.WebControls

Namespace Telerik.Web.UI

    Public Class RadCodeBlock
        Inherits Control
    End Class

    Public Class RadStyleSheetManager
        Inherits Control
    End Class

    Public Class RadScriptManager
        Inherits Control
        Public Property AsyncPostBackTimeout As Integer
    End Class

    <ParseChildren(True)>
    Public Class RadAjaxManager
        Inherits Control
        Private alerts As New List(Of String)
        Public Property AsyncPostBackTimeout As Integer
        <PersistenceMode(PersistenceMode.InnerProperty)> Public ReadOnly Property AjaxSettings As New List(Of AjaxSetting)

        ' Shows the text in a JavaScript alert once the page has loaded.
        Public Sub Alert(text As String)
            alerts.Add(text)
        End Sub

        Protected Overrides Sub Render(writer As HtmlTextWriter)
            For Each text As String In alerts
                writer.Write("<script type=""text/javascript"">window.addEventListener(""load"", function () { alert(""" & HttpUtility.JavaScriptStringEncode(text) & """); });</script>")
            Next
        End Sub
    End Class

    <ParseChildren(True)>
    Public Class AjaxSetting
        Public Property AjaxControlID As String
        <PersistenceMode(PersistenceMode.InnerProperty)> Public ReadOnly Property UpdatedControls As New List(Of AjaxUpdatedControl)
    End Class

    Public Class AjaxUpdatedControl
        Public Property ControlID As String
        Public Property UpdatePanelRenderMode As String
    End Class

    ' Renders the client-side radopen(url, name), which opens the named window's page (url when given, else the
    ' window's NavigateUrl) in a small browser window.
    <ParseChildren(True)>
    Public Class RadWindowManager
        Inherits Control
        <PersistenceMode(PersistenceMode.InnerProperty)> Public ReadOnly Property Windows As New List(Of RadWindow)

        Protected Overrides Sub Render(writer As HtmlTextWriter)
            Dim urls As IEnumerable(Of String) = Windows.Select(Function(window) HttpUtility.JavaScriptStringEncode(window.ID, True) & ": " & HttpUtility.JavaScriptStringEncode(ResolveClientUrl(window.NavigateUrl), True))
            writer.Write("<script type=""text/javascript"">window.radopen = function (url, name) { var windows = { " & String.Join(", ", urls) & " }; return window.open(url || windows[name], name, ""width=480,height=360""); };</script>")
        End Sub
    End Class

    Public Class RadWindow
        Public Property ID As String
        Public Property NavigateUrl As String
    End Class

    Public Class RadAjaxPanel
        Inherits Panel
    End Class

    <ParseChildren(True)>
    Public Class RadTabStrip
        Inherits WebControl
        Public Property SelectedIndex As Integer
        ''' <summary>
        ''' Only stored: tabs here render as plain spans with no link or postback, so they never
        ''' switch the multipage, unlike Telerik, whose tab strip selects the linked page view when
        ''' a tab is clicked.
        ''' </summary>
        Public Property MultiPageID As String
        Public Property Skin As String
        Public Property Orientation As String
        Public Property CausesValidation As Boolean
        <PersistenceMode(PersistenceMode.InnerProperty)> Public ReadOnly Property Tabs As New List(Of RadTab)

        Protected Overrides ReadOnly Property TagKey As HtmlTextWriterTag
            Get
                Return HtmlTextWriterTag.Div
            End Get
        End Property

        Protected Overrides Sub RenderContents(writer As HtmlTextWriter)
            For i As Integer = 0 To Tabs.Count - 1
                writer.AddAttribute(HtmlTextWriterAttribute.Class, If(i = SelectedIndex, "rtsSelected", "rtsLink"))
                writer.RenderBeginTag(HtmlTextWriterTag.Span)
                writer.WriteEncodedText(Tabs(i).Text)
                writer.RenderEndTag()
            Next
        End Sub
    End Class

    Public Class RadTab
        Public Property Text As String
    End Class

    ' Shows only the page view at SelectedIndex.
    Public Class RadMultiPage
        Inherits Panel
        Public Property SelectedIndex As Integer

        Protected Overrides Sub RenderContents(writer As HtmlTextWriter)
            ' Writes only the selected page view, unlike Telerik's RadMultiPage, which by default
            ' renders every page view and hides the others.
            Controls.OfType(Of RadPageView)().ElementAt(SelectedIndex).RenderControl(writer)
        End Sub
    End Class

    Public Class RadPageView
        Inherits Control
    End Class

End Namespace
