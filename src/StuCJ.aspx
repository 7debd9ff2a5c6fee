<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="StuCJ.aspx.cs" Inherits="xscj_sql.StuCJ" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Label1" runat="server" Text="学号："></asp:Label>
    <asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
    <asp:Button ID="Button1" runat="server" Text="查询" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataSourceID="SqlDataSource1">
        <Columns>
            <asp:BoundField DataField="课程号" HeaderText="课程号" />
            <asp:BoundField DataField="课程名" HeaderText="课程名" />
            <asp:BoundField DataField="成绩" HeaderText="成绩" />
        </Columns>
    </asp:GridView>
    <asp:DetailsView ID="DetailsView1" runat="server" AutoGenerateRows="False" DataSourceID="SqlDataSource2">
        <Fields>
            <asp:BoundField DataField="学号" HeaderText="学号" />
            <asp:BoundField DataField="姓名" HeaderText="姓名" />
            <asp:BoundField DataField="专业名" HeaderText="专业名" />
            <asp:BoundField DataField="总学分" HeaderText="总学分" />
        </Fields>
    </asp:DetailsView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT kc.课程号, kc.课程名, xs_kc.成绩 FROM xs_kc INNER JOIN kc ON xs_kc.课程号 = kc.课程号 WHERE xs_kc.学号 = @xh ORDER BY kc.课程号">
        <SelectParameters>
            <asp:ControlParameter ControlID="TextBox1" Name="xh" PropertyName="Text" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:xscjConnectionString %>"
        ProviderName="<%$ ConnectionStrings:xscjConnectionString.ProviderName %>"
        SelectCommand="SELECT 学号, 姓名, 专业名, 总学分 FROM xs WHERE 学号 = @xh">
        <SelectParameters>
            <asp:ControlParameter ControlID="TextBox1" Name="xh" PropertyName="Text" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
