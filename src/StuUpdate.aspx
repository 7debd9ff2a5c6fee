<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="StuUpdate.aspx.cs" Inherits="xscj_sql.StuUpdate" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="专业："></asp:Label>
    <asp:DropDownList ID="zymlist" runat="server" AutoPostBack="True" DataSourceID="SqlDataSource1"
        DataTextField="专业名" DataValueField="专业名"></asp:DropDownList>
    <asp:Label ID="Label2" runat="server" Text="学号："></asp:Label>
    <asp:DropDownList ID="xhlist" runat="server" AutoPostBack="True" DataSourceID="SqlDataSource2" DataTextField="学号" DataValueField="学号"
        OnDataBound="xhlist_DataBound" OnSelectedIndexChanged="xhlist_SelectedIndexChanged"></asp:DropDownList>
    <%-- 由 DetailsDataBind 绑定；代码按行号 0 到 7 找各行的控件 --%>
    <asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" OnModeChanging="DetailsView1_ModeChanging"
        OnItemDeleting="DetailsView1_ItemDeleting" OnItemInserting="DetailsView1_ItemInserting" OnItemUpdating="DetailsView1_ItemUpdating">
        <Fields>
            <asp:BoundField DataField="学号" HeaderText="学号" />
            <asp:BoundField DataField="姓名" HeaderText="姓名" />
            <asp:BoundField DataField="专业名" HeaderText="专业名" />
            <asp:TemplateField HeaderText="性别">
                <ItemTemplate><%# StrIsSex(Eval("性别")) %></ItemTemplate>
                <EditItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text="男" Checked='<%# IsSex(Eval("性别")) %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" Text="男" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="出生日期">
                <ItemTemplate><%# Eval("出生日期", "{0:yyyy-MM-dd}") %></ItemTemplate>
                <EditItemTemplate>
                    <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("出生日期", "{0:yyyy-MM-dd}") %>'></asp:TextBox>
                    <asp:Button ID="Button2" runat="server" Text="选择日期" OnClick="Button2_Click" />
                    <asp:Calendar ID="Calendar1" runat="server" Visible="False" OnSelectionChanged="Calendar1_SelectionChanged"></asp:Calendar>
                </EditItemTemplate>
                <InsertItemTemplate>
                    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
                    <asp:Button ID="Button2" runat="server" Text="选择日期" OnClick="Button2_Click" />
                    <asp:Calendar ID="Calendar1" runat="server" Visible="False" OnSelectionChanged="Calendar1_SelectionChanged"></asp:Calendar>
                </InsertItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="总学分" HeaderText="总学分" ReadOnly="True" />
            <asp:BoundField DataField="备注" HeaderText="备注" />
            <asp:TemplateField HeaderText="照片">
                <ItemTemplate><asp:Image ID="Image1" runat="server" ImageUrl='<%# "ShowPic.aspx?id=" + Eval("学号") %>' /></ItemTemplate>
                <EditItemTemplate>
                    <asp:FileUpload ID="EditUpload" runat="server" />
                    <asp:Button ID="uploadBtn" runat="server" Text="上传" OnClick="uploadBtn_Click" />
                </EditItemTemplate>
                <InsertItemTemplate></InsertItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="True" ShowDeleteButton="True" ShowInsertButton="True" EditText="编辑" DeleteText="删除"
                NewText="新建" UpdateText="更新" CancelText="取消" InsertText="插入" />
        </Fields>
    </asp:DetailsView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT DISTINCT 专业名 FROM xs ORDER BY 专业名"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT 学号 FROM xs WHERE 专业名 = @zym ORDER BY 学号">
        <SelectParameters>
            <asp:ControlParameter ControlID="zymlist" Name="zym" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
