using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanLib;

namespace App
{
    /// <summary>
    /// The main window: one tab per panel, each panel created when its tab is first shown.
    /// </summary>
    public class MainForm : Form
    {
        private readonly TabControl tabs = new TabControl();
        private readonly Dictionary<TabPage, Func<Control>> factories = new Dictionary<TabPage, Func<Control>>();

        public MainForm()
        {
            Name = "MainForm";
            Text = GetText("Title");
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(GetText("ServiceManageForm"), null, (s, e) => new OptimizateSys.ServiceManageForm().Show(this));
            Controls.Add(menu);
            AddPanel("OptimizateSystemUI", () => new OptimizateSys.UI.OptimizateSystemUI());
            AddPanel("SysDllFixUI", () => new OptimizateSys.UI.SysDllFixUI());
            AddPanel("ServiceManageUI", () => new OptimizateSys.ServiceManageUI());
            AddPanel("TaskInfoManagerUI", () => new OptimizateSys.TaskInfoManagerUI());
            AddPanel("StartupManageUI", () => new OptimizateSys.StartupManageUI());
            AddPanel("JunkClean", () => new RubCleaner.UI.JunkClean());
            AddPanel("RegistryScanner", () => new RubCleaner.UI.RegistryScanner());
            AddPanel("UserTraces", () => new RubCleaner.UI.UserTraces());
            AddPanel("FDFileDifferFounder", () => new RubCleaner.FDFileDifferFounder());
            tabs.SelectedIndexChanged += (s, e) => ShowPanel(tabs.SelectedTab);
            Load += (s, e) => ShowPanel(tabs.SelectedTab);
        }

        private string GetText(string key)
        {
            string text = null;
            Languager.GetLanText(ref text, Name, key);
            return text;
        }

        private void AddPanel(string name, Func<Control> factory)
        {
            TabPage page = new TabPage(GetText(name));
            page.Name = name;
            factories[page] = factory;
            tabs.TabPages.Add(page);
        }

        /// <summary>Creates the tab's panel the first time the tab is shown.</summary>
        private void ShowPanel(TabPage page)
        {
            Func<Control> factory;
            if (page == null || !factories.TryGetValue(page, out factory))
                return;
            factories.Remove(page);
            Control panel = factory();
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
        }
    }
}
