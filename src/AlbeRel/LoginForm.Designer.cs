namespace AlbeRel
{
    partial class LoginForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.siteurlLabel = new System.Windows.Forms.Label();
            this.siteurl = new System.Windows.Forms.TextBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.username = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.domainLabel = new System.Windows.Forms.Label();
            this.domain = new System.Windows.Forms.TextBox();
            this.regkeyLabel = new System.Windows.Forms.Label();
            this.regkey = new System.Windows.Forms.TextBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // siteurlLabel
            // 
            this.siteurlLabel.AutoSize = true;
            this.siteurlLabel.Location = new System.Drawing.Point(30, 28);
            this.siteurlLabel.Name = "siteurlLabel";
            this.siteurlLabel.Size = new System.Drawing.Size(120, 16);
            this.siteurlLabel.TabIndex = 0;
            this.siteurlLabel.Text = "Site URL";
            // 
            // siteurl
            // 
            this.siteurl.Location = new System.Drawing.Point(170, 25);
            this.siteurl.Name = "siteurl";
            this.siteurl.Size = new System.Drawing.Size(220, 23);
            this.siteurl.TabIndex = 1;
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(30, 63);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(120, 16);
            this.usernameLabel.TabIndex = 2;
            this.usernameLabel.Text = "User Name";
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(170, 60);
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(220, 23);
            this.username.TabIndex = 3;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(30, 98);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(120, 16);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "Password";
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(170, 95);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(220, 23);
            this.password.TabIndex = 5;
            // 
            // domainLabel
            // 
            this.domainLabel.AutoSize = true;
            this.domainLabel.Location = new System.Drawing.Point(30, 133);
            this.domainLabel.Name = "domainLabel";
            this.domainLabel.Size = new System.Drawing.Size(120, 16);
            this.domainLabel.TabIndex = 6;
            this.domainLabel.Text = "Domain";
            // 
            // domain
            // 
            this.domain.Location = new System.Drawing.Point(170, 130);
            this.domain.Name = "domain";
            this.domain.Size = new System.Drawing.Size(220, 23);
            this.domain.TabIndex = 7;
            // 
            // regkeyLabel
            // 
            this.regkeyLabel.AutoSize = true;
            this.regkeyLabel.Location = new System.Drawing.Point(30, 168);
            this.regkeyLabel.Name = "regkeyLabel";
            this.regkeyLabel.Size = new System.Drawing.Size(120, 16);
            this.regkeyLabel.TabIndex = 8;
            this.regkeyLabel.Text = "Registration Key";
            // 
            // regkey
            // 
            this.regkey.Location = new System.Drawing.Point(170, 165);
            this.regkey.Name = "regkey";
            this.regkey.Size = new System.Drawing.Size(220, 23);
            this.regkey.TabIndex = 9;
            // 
            // loginButton
            // 
            this.loginButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.loginButton.Location = new System.Drawing.Point(170, 205);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(110, 25);
            this.loginButton.TabIndex = 10;
            this.loginButton.Text = "Login";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.loginButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(420, 250);
            this.Controls.Add(this.siteurlLabel);
            this.Controls.Add(this.siteurl);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.username);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.password);
            this.Controls.Add(this.domainLabel);
            this.Controls.Add(this.domain);
            this.Controls.Add(this.regkeyLabel);
            this.Controls.Add(this.regkey);
            this.Controls.Add(this.loginButton);
            this.Font = new System.Drawing.Font("Verdana", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VHD Agent Login";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label siteurlLabel;
        private System.Windows.Forms.TextBox siteurl;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.TextBox username;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label domainLabel;
        private System.Windows.Forms.TextBox domain;
        private System.Windows.Forms.Label regkeyLabel;
        private System.Windows.Forms.TextBox regkey;
        private System.Windows.Forms.Button loginButton;
    }
}
