namespace WindowsApplicationMain
{
    // The buttons and icon of the program's load-failure messages (装载…失败: OK, Asterisk, as the neighbouring screens show them).
    public static class ClassMessage
    {
        public static System.Windows.Forms.MessageBoxButtons ButtonConfig = System.Windows.Forms.MessageBoxButtons.OK;
        public static System.Windows.Forms.MessageBoxIcon Icons = System.Windows.Forms.MessageBoxIcon.Asterisk;
    }
}
