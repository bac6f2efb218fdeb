using System.Windows.Forms;
using Common;
using LanLib;
using Microsoft.Win32;
using SSCO.ControlAdv;
using Xunit;

namespace Tests
{
    public class FoundationTests
    {
        [Fact]
        public void LanguagerGivesTheEntryOrTheKeyAndKeepsDesignerTexts()
        {
            string text = null;
            Languager.GetLanText(ref text, "SysDllFixUI", "SysDllFixFinished");
            Assert.Equal("系统DLL修复完成", text);
            Languager.GetLanText(ref text, "SysDllFixUI", "不存在的键");
            Assert.Equal("不存在的键", text);
            Languager.GetLanText(ref text, "NoSuchOwner", "SysDllFixFinished");
            Assert.Equal("SysDllFixFinished", text);

            Panel owner = new Panel { Name = "SysDllFixUI" };
            Label known = new Label { Name = "labelTitle", Text = "designer" };
            Label unknown = new Label { Name = "labelOther", Text = "designer" };
            owner.Controls.Add(new Panel());
            owner.Controls[0].Controls.Add(known);
            owner.Controls.Add(unknown);
            Languager.GetLanTexts(owner);
            Assert.Equal("系统DLL修复", known.Text);
            Assert.Equal("designer", unknown.Text);
        }

        [Fact]
        public void OperateRegMapsRootsAndWritesOnlyExistingKeys()
        {
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\RegTestSvc").Close();
            Registry.ClassesRoot.CreateSubKey(@"RegTestOnlyInClasses").Close();

            using (RegistryKey key = OperateReg.GetRegKeyReadOnly(OperateReg.RegType.HKEY_LOCAL_MACHINE_SYSTEM, @"SYSTEM\CurrentControlSet\Services\RegTestSvc"))
                Assert.NotNull(key);
            Assert.NotNull(OperateReg.GetRegKey(OperateReg.RegType.HKEY_CLASSES_ROOT, "RegTestOnlyInClasses"));
            Assert.Null(OperateReg.GetRegKey(OperateReg.RegType.LocalMachine, "RegTestOnlyInClasses"));

            Assert.True(OperateReg.SetValue(OperateReg.RegType.LocalMachine, @"SYSTEM\CurrentControlSet\Services\RegTestSvc", "Start", RegistryValueKind.DWord, 4));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RegTestSvc"))
                Assert.Equal(4, key.GetValue("Start"));
            Assert.False(OperateReg.SetValue(OperateReg.RegType.HKEY_LOCAL_MACHINE, @"SYSTEM\CurrentControlSet\Services\Missing", "Start", RegistryValueKind.DWord, 4));
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Missing"));
        }

        [Fact]
        public void ColumnHeaderTogglesItsOrderOnlyWhenAllowed()
        {
            ColumnHeaderAdv header = new ColumnHeaderAdv { AllowOrder = true };
            ColumnHeaderAdv.OrderType seen = ColumnHeaderAdv.OrderType.Default;
            header.Click += (s, e) => seen = header.OrderTypeSet;
            Ui.Click(header);
            Assert.Equal("ASC", seen.ToString());
            Ui.Click(header);
            Assert.Equal("DESC", seen.ToString());

            ColumnHeaderAdv fixedHeader = new ColumnHeaderAdv();
            Ui.Click(fixedHeader);
            Assert.Equal(ColumnHeaderAdv.OrderType.Default, fixedHeader.OrderTypeSet);
        }
    }
}
