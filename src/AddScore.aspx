<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="AddScore.aspx.cs" Inherits="xscj_sql.AddScore" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="专业："></asp:Label>
    <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" DataSourceID="SqlDataSource1"
        DataTextField="专业名" DataValueField="专业名"></asp:DropDownList>
    <asp:Label ID="Label2" runat="server" Text="课程："></asp:Label>
    <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="True" DataSourceID="SqlDataSource2" DataTextField="课程名"
        DataValueField="课程号" OnSelectedIndexChanged="stuKCM_SelectedIndexChanged" OnDataBound="DropDownList2_DataBound"></asp:DropDownList>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource3" AllowPaging="True" PageSize="5"
        OnPageIndexChanged="GridView1_PageIndexChanged" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
        <Columns>
            <asp:CommandField ShowSelectButton="True" SelectText="确定" />
            <asp:BoundField DataField="学号" HeaderText="学号" />
            <asp:BoundField DataField="姓名" HeaderText="姓名" />
            <asp:TemplateField HeaderText="成绩">
                <ItemTemplate>
                    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
                    <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Selected="True">保存</asp:ListItem>
                        <asp:ListItem>删除</asp:ListItem>
                    </asp:RadioButtonList>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT DISTINCT 专业名 FROM xs ORDER BY 专业名"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT 课程号, 课程名 FROM kc ORDER BY 课程号"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT 学号, 姓名 FROM xs WHERE 专业名 = @zym ORDER BY 学号">
        <SelectParameters>
            <asp:ControlParameter ControlID="DropDownList1" Name="zym" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
