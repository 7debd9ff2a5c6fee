<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="StuInfo.aspx.cs" Inherits="xscj_sql.StuInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="学号："></asp:Label>
    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
    <asp:Label ID="Label2" runat="server" Text="姓名："></asp:Label>
    <asp:TextBox ID="TextBox2" runat="server"></asp:TextBox>
    <asp:Label ID="Label3" runat="server" Text="专业："></asp:Label>
    <asp:DropDownList ID="DropDownList1" runat="server" AppendDataBoundItems="true" DataSourceID="SqlDataSource1"
        DataTextField="专业名" DataValueField="专业名">
        <asp:ListItem>所有专业</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource2" AllowPaging="True" PageSize="5"
        OnPageIndexChanging="GridView1_PageIndexChanging" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
        <Columns>
            <asp:CommandField ShowSelectButton="True" SelectText="选择" />
            <asp:BoundField DataField="学号" HeaderText="学号" />
            <asp:BoundField DataField="姓名" HeaderText="姓名" />
            <asp:BoundField DataField="专业名" HeaderText="专业名" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="Label4" runat="server"></asp:Label>
    <asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" DataSourceID="SqlDataSource3">
        <Fields>
            <asp:BoundField DataField="学号" HeaderText="学号" />
            <asp:BoundField DataField="姓名" HeaderText="姓名" />
            <asp:TemplateField HeaderText="性别">
                <ItemTemplate><%# IsSex(Eval("性别")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="专业名" HeaderText="专业名" />
            <asp:BoundField DataField="出生日期" HeaderText="出生日期" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:BoundField DataField="总学分" HeaderText="总学分" />
            <asp:BoundField DataField="备注" HeaderText="备注" />
            <asp:ImageField DataImageUrlField="学号" DataImageUrlFormatString="ShowPic.aspx?id={0}" HeaderText="照片" />
        </Fields>
    </asp:DetailsView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT DISTINCT 专业名 FROM xs ORDER BY 专业名"></asp:SqlDataSource>
    <%-- 不声明参数时 Mono 载入视图状态会出错，故留一个空的 SelectParameters --%>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT * FROM xs">
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT * FROM xs WHERE 学号 = @xh">
        <SelectParameters>
            <asp:ControlParameter ControlID="Label4" Name="xh" PropertyName="Text" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
