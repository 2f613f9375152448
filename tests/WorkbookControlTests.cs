using MelmeVia.WorkbookControlLibrary;
using Xunit;

public class WorkbookControlTests
{
    [Fact]
    public void InitWorkbookControl_AddsAWorkbookToTheSharedSet()
    {
        WorkbookControl control = new WorkbookControl();
        Assert.Equal(InitError.WIE_OK, control.InitWorkbookControl(1033));
        Assert.Equal(1, control.NumSheets);
    }
}
