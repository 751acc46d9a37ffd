/*
 * A small user control that shows one dark-styled check box and exposes that check box's caption
 * as a read-write string property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.UserControls
 {
  public class nnf : UserControl
   {
     public Nevron.UI.WinForm.Controls.NCheckBox checkBox1;
     private IContainer components=(IContainer)null;
     public nnf()
      {
        InitializeComponent();
      }

    /// <summary>
    /// Reads and writes checkBox1.Text directly, so it only works after the constructor's
    /// InitializeComponent call has created checkBox1.
    /// </summary>
    public string ExhangeName
     {
       get
         {
           return this.checkBox1.Text;
         }
       set
         {
           this.checkBox1.Text=value;
         }
     }

     protected override void Dispose(bool disposing)
      {
        // components stays null here, so this branch does nothing.
        if (disposing&&components!=null)
         components.Dispose();
        base.Dispose(disposing);
      }

     private void InitializeComponent()
      {
        this.checkBox1=new Nevron.UI.WinForm.Controls.NCheckBox();
        this.SuspendLayout();
        //checkBox1
        this.checkBox1.AutoSize=true;
        this.checkBox1.ButtonProperties.BorderOffset=2;
        this.checkBox1.Location=new System.Drawing.Point(9,7);
        this.checkBox1.Name="checkBox1";
        this.checkBox1.Palette.Border=System.Drawing.Color.FromArgb(51,51,51);
        this.checkBox1.Palette.Caption=System.Drawing.Color.FromArgb(11,11,11);
        this.checkBox1.Palette.CaptionText=System.Drawing.Color.FromArgb(204,204,204);
        this.checkBox1.Palette.CheckedDark=System.Drawing.Color.FromArgb(80,80,80);
        this.checkBox1.Palette.CheckedLight=System.Drawing.Color.FromArgb(58,58,58);
        this.checkBox1.Palette.Control=System.Drawing.Color.FromArgb(68,68,68);
        this.checkBox1.Palette.ControlBorder=System.Drawing.Color.FromArgb(51,51,51);
        this.checkBox1.Palette.ControlDark=System.Drawing.Color.FromArgb(34,34,34);
        this.checkBox1.Palette.ControlLight=System.Drawing.Color.FromArgb(68,68,68);
        this.checkBox1.Palette.ControlText=System.Drawing.Color.FromArgb(204,204,204);
        this.checkBox1.Palette.Highlight=System.Drawing.Color.FromArgb(80,80,80);
        this.checkBox1.Palette.HighlightDark=System.Drawing.Color.FromArgb(68,68,68);
        this.checkBox1.Palette.HighlightLight=System.Drawing.Color.FromArgb(80,80,80);
        this.checkBox1.Palette.HighlightText=System.Drawing.Color.FromArgb(255,255,255);
        this.checkBox1.Palette.Menu=System.Drawing.Color.FromArgb(51,51,51);
        this.checkBox1.Palette.MenuText=System.Drawing.Color.FromArgb(204,204,204);
        this.checkBox1.Palette.PressedDark=System.Drawing.Color.FromArgb(123,123,123);
        this.checkBox1.Palette.PressedLight=System.Drawing.Color.FromArgb(34,34,34);
        this.checkBox1.Palette.SelectedBorder=System.Drawing.Color.FromArgb(102,102,102);
        this.checkBox1.Palette.Window=System.Drawing.Color.FromArgb(51,51,51);
        this.checkBox1.Palette.WindowText=System.Drawing.Color.FromArgb(204,204,204);
        this.checkBox1.Size=new System.Drawing.Size(80,17);
        this.checkBox1.TabIndex=0;
        this.checkBox1.Text="checkBox1";
        this.checkBox1.UseVisualStyleBackColor=true;
        //nnf
        this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
        this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.checkBox1);
        this.Name="nnf";
        this.Size=new System.Drawing.Size(95,29);
        this.ResumeLayout(false);
        this.PerformLayout();
      }
   }
 }
