#pragma warning disable 1591

namespace PhoenixSQL {
    /// <summary>
    /// AccessoriesModule
    /// </summary>
    public partial class AccessoriesModule : global::System.Windows.Controls.UserControl, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            return;
            case 2:
            this.themes = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 3:
            this.TabAccessories = ((System.Windows.Controls.TabControl)(target));
            
            #line 776 "Accessories.xaml"
            this.TabAccessories.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.TabAccessories_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 4:
            this.TabAddressBook = ((System.Windows.Controls.TabItem)(target));
            return;
            case 5:
            this.grdtoolmenu = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.txtListAccountID = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this.cmbSearchType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 8:
            this.TankInfo = ((System.Windows.Controls.ListBox)(target));
            return;
            case 9:
            this.grdCTankConfig = ((System.Windows.Controls.Grid)(target));
            return;
            case 10:
            this.txtFullName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 11:
            this.txtLastName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 12:
            this.txtCompany = ((System.Windows.Controls.TextBox)(target));
            return;
            case 13:
            this.txtTitle = ((System.Windows.Controls.TextBox)(target));
            return;
            case 14:
            this.txtEmployeeID = ((System.Windows.Controls.TextBox)(target));
            return;
            case 15:
            this.dtpkHireDate = ((System.Windows.Controls.DatePicker)(target));
            
            #line 884 "Accessories.xaml"
            this.dtpkHireDate.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.dtpkHireDate_MouseRightButtonDown);
            
            #line default
            #line hidden
            
            #line 884 "Accessories.xaml"
            this.dtpkHireDate.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.dtpkHireDate_MouseRightButtonUp);
            
            #line default
            #line hidden
            return;
            case 16:
            this.txtAdd1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 17:
            this.txtAdd2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 18:
            this.txtCity = ((System.Windows.Controls.TextBox)(target));
            return;
            case 19:
            this.txtState = ((System.Windows.Controls.TextBox)(target));
            return;
            case 20:
            this.txtZip = ((System.Windows.Controls.TextBox)(target));
            return;
            case 21:
            this.cmbCountry = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 22:
            this.txtPhone = ((System.Windows.Controls.TextBox)(target));
            return;
            case 23:
            this.txtMobile = ((System.Windows.Controls.TextBox)(target));
            return;
            case 24:
            this.txtFax = ((System.Windows.Controls.TextBox)(target));
            return;
            case 25:
            this.txtEmail = ((System.Windows.Controls.TextBox)(target));
            return;
            case 26:
            this.txtSMS = ((System.Windows.Controls.TextBox)(target));
            return;
            case 27:
            this.TabSysSettings = ((System.Windows.Controls.TabItem)(target));
            return;
            case 28:
            this.btnSave = ((System.Windows.Controls.Button)(target));
            return;
            case 29:
            this.btnCancel = ((System.Windows.Controls.Button)(target));
            return;
            case 30:
            this.TabFuelSiteController = ((System.Windows.Controls.TabItem)(target));
            
            #line 1153 "Accessories.xaml"
            this.TabFuelSiteController.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TabFuelSiteController_Selected));
            
            #line default
            #line hidden
            return;
            case 31:
            this.rtbFSCAcctCards = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 32:
            this.rtbFSCNotAcctCards = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 33:
            this.ckbCardUpdate = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 34:
            this.TabGeneralSetup = ((System.Windows.Controls.TabItem)(target));
            
            #line 1181 "Accessories.xaml"
            this.TabGeneralSetup.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TabGeneralSetup_Selected));
            
            #line default
            #line hidden
            return;
            case 35:
            this.ckbGallons = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 36:
            this.ckbMiles = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 37:
            this.ckbAutoPin = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 38:
            this.ckbRWChipkey = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 39:
            this.ckbMoreProducts = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 40:
            this.TabBadOdomTracking = ((System.Windows.Controls.TabItem)(target));
            
            #line 1208 "Accessories.xaml"
            this.TabBadOdomTracking.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TabBadOdomTracking_Selected));
            
            #line default
            #line hidden
            return;
            case 41:
            this.ckbSingleDigits = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 42:
            this.ckbSameDigit = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 43:
            this.ckbSequentialVals = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 44:
            this.ckbNoDateRange = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 45:
            this.TabUserStrings = ((System.Windows.Controls.TabItem)(target));
            
            #line 1236 "Accessories.xaml"
            this.TabUserStrings.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TabUserStrings_Selected));
            
            #line default
            #line hidden
            return;
            case 46:
            this.txtMiscEntryTitle = ((System.Windows.Controls.TextBox)(target));
            return;
            case 47:
            this.txtCompanyName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 48:
            this.txtAcctUser1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 49:
            this.txtAcctUser2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 50:
            this.txtAcctUser3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 51:
            this.txtAcctUser4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 52:
            this.txtCardUser1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 53:
            this.txtCardUser2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 54:
            this.txtCardTitle1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 55:
            this.txtCardShortName1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 56:
            this.txtCardTitle2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 57:
            this.txtCardShortName2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 58:
            this.TabReasonability = ((System.Windows.Controls.TabItem)(target));
            
            #line 1303 "Accessories.xaml"
            this.TabReasonability.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TabReasonability_Selected));
            
            #line default
            #line hidden
            return;
            case 59:
            this.txtSyscode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 60:
            this.txtSysDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 61:
            this.txtSyscode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 62:
            this.txtSysDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 63:
            this.txtSyscode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 64:
            this.txtSysDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 65:
            this.txtSyscode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 66:
            this.txtSysDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 67:
            this.txtSyscode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 68:
            this.txtSysDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 69:
            this.txtSyscode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 70:
            this.txtSysDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 71:
            this.txtSyscode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 72:
            this.txtSysDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 73:
            this.txtSyscode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 74:
            this.txtSysDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 75:
            this.txtSyscode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 76:
            this.txtSysDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 77:
            this.txtSyscode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 78:
            this.txtSysDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 79:
            this.txtSyscode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 80:
            this.txtSysDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 81:
            this.txtSyscode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 82:
            this.txtSysDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 83:
            this.txtSyscode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 84:
            this.txtSysDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 85:
            this.txtSyscode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 86:
            this.txtSysDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 87:
            this.txtSyscode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 88:
            this.txtSysDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 89:
            this.txtSyscode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 90:
            this.txtSysDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 91:
            this.TABProducts = ((System.Windows.Controls.TabItem)(target));
            
            #line 1418 "Accessories.xaml"
            this.TABProducts.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABProducts_Selected));
            
            #line default
            #line hidden
            return;
            case 92:
            this.txtSysProdCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 93:
            this.txtSysProdDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 94:
            this.txtSysProdSName1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 95:
            this.txtSysProdMPG1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 96:
            this.txtSysProdCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 97:
            this.txtSysProdDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 98:
            this.txtSysProdSName2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 99:
            this.txtSysProdMPG2 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 100:
            this.txtSysProdCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 101:
            this.txtSysProdDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 102:
            this.txtSysProdSName3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 103:
            this.txtSysProdMPG3 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 104:
            this.txtSysProdCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 105:
            this.txtSysProdDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 106:
            this.txtSysProdSName4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 107:
            this.txtSysProdMPG4 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 108:
            this.txtSysProdCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 109:
            this.txtSysProdDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 110:
            this.txtSysProdSName5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 111:
            this.txtSysProdMPG5 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 112:
            this.txtSysProdCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 113:
            this.txtSysProdDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 114:
            this.txtSysProdSName6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 115:
            this.txtSysProdMPG6 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 116:
            this.txtSysProdCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 117:
            this.txtSysProdDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 118:
            this.txtSysProdSName7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 119:
            this.txtSysProdMPG7 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 120:
            this.txtSysProdCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 121:
            this.txtSysProdDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 122:
            this.txtSysProdSName8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 123:
            this.txtSysProdMPG8 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 124:
            this.txtSysProdCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 125:
            this.txtSysProdDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 126:
            this.txtSysProdSName9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 127:
            this.txtSysProdMPG9 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 128:
            this.txtSysProdCode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 129:
            this.txtSysProdDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 130:
            this.txtSysProdSName10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 131:
            this.txtSysProdMPG10 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 132:
            this.txtSysProdCode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 133:
            this.txtSysProdDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 134:
            this.txtSysProdSName11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 135:
            this.txtSysProdMPG11 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 136:
            this.txtSysProdCode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 137:
            this.txtSysProdDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 138:
            this.txtSysProdSName12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 139:
            this.txtSysProdMPG12 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 140:
            this.txtSysProdCode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 141:
            this.txtSysProdDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 142:
            this.txtSysProdSName13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 143:
            this.txtSysProdMPG13 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 144:
            this.txtSysProdCode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 145:
            this.txtSysProdDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 146:
            this.txtSysProdSName14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 147:
            this.txtSysProdMPG14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 148:
            this.txtSysProdCode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 149:
            this.txtSysProdDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 150:
            this.txtSysProdSName15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 151:
            this.txtSysProdMPG15 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 152:
            this.txtSysProdCode16 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 153:
            this.txtSysProdDescrip16 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 154:
            this.txtSysProdSName16 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 155:
            this.txtSysProdMPG16 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 156:
            this.txtSysProdCode17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 157:
            this.txtSysProdDescrip17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 158:
            this.txtSysProdSName17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 159:
            this.txtSysProdMPG17 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 160:
            this.txtSysProdCode18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 161:
            this.txtSysProdDescrip18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 162:
            this.txtSysProdSName18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 163:
            this.txtSysProdMPG18 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 164:
            this.txtSysProdCode19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 165:
            this.txtSysProdDescrip19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 166:
            this.txtSysProdSName19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 167:
            this.txtSysProdMPG19 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 168:
            this.txtSysProdCode20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 169:
            this.txtSysProdDescrip20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 170:
            this.txtSysProdSName20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 171:
            this.txtSysProdMPG20 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 172:
            this.txtSysProdCode21 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 173:
            this.txtSysProdDescrip21 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 174:
            this.txtSysProdSName21 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 175:
            this.txtSysProdMPG21 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 176:
            this.txtSysProdCode22 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 177:
            this.txtSysProdDescrip22 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 178:
            this.txtSysProdSName22 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 179:
            this.txtSysProdMPG22 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 180:
            this.txtSysProdCode23 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 181:
            this.txtSysProdDescrip23 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 182:
            this.txtSysProdSName23 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 183:
            this.txtSysProdMPG23 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 184:
            this.txtSysProdCode24 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 185:
            this.txtSysProdDescrip24 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 186:
            this.txtSysProdSName24 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 187:
            this.txtSysProdMPG24 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 188:
            this.txtSysProdCode25 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 189:
            this.txtSysProdDescrip25 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 190:
            this.txtSysProdSName25 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 191:
            this.txtSysProdMPG25 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 192:
            this.txtSysProdCode26 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 193:
            this.txtSysProdDescrip26 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 194:
            this.txtSysProdSName26 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 195:
            this.txtSysProdMPG26 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 196:
            this.txtSysProdCode27 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 197:
            this.txtSysProdDescrip27 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 198:
            this.txtSysProdSName27 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 199:
            this.txtSysProdMPG27 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 200:
            this.txtSysProdCode28 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 201:
            this.txtSysProdDescrip28 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 202:
            this.txtSysProdSName28 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 203:
            this.txtSysProdMPG28 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 204:
            this.txtSysProdCode29 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 205:
            this.txtSysProdDescrip29 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 206:
            this.txtSysProdSName29 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 207:
            this.txtSysProdMPG29 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 208:
            this.txtSysProdCode30 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 209:
            this.txtSysProdDescrip30 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 210:
            this.txtSysProdSName30 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 211:
            this.txtSysProdMPG30 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 212:
            this.txtSysProdCode31 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 213:
            this.txtSysProdDescrip31 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 214:
            this.txtSysProdSName31 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 215:
            this.txtSysProdMPG31 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 216:
            this.txtSysProdCode32 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 217:
            this.txtSysProdDescrip32 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 218:
            this.txtSysProdSName32 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 219:
            this.txtSysProdMPG32 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 220:
            this.txtSysProdCode33 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 221:
            this.txtSysProdDescrip33 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 222:
            this.txtSysProdSName33 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 223:
            this.txtSysProdMPG33 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 224:
            this.txtSysProdCode34 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 225:
            this.txtSysProdDescrip34 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 226:
            this.txtSysProdSName34 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 227:
            this.txtSysProdMPG34 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 228:
            this.txtSysProdCode35 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 229:
            this.txtSysProdDescrip35 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 230:
            this.txtSysProdSName35 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 231:
            this.txtSysProdMPG35 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 232:
            this.txtSysProdCode36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 233:
            this.txtSysProdDescrip36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 234:
            this.txtSysProdSName36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 235:
            this.txtSysProdMPG36 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 236:
            this.txtSysProdCode37 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 237:
            this.txtSysProdDescrip37 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 238:
            this.txtSysProdSName37 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 239:
            this.txtSysProdMPG37 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 240:
            this.txtSysProdCode38 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 241:
            this.txtSysProdDescrip38 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 242:
            this.txtSysProdSName38 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 243:
            this.txtSysProdMPG38 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 244:
            this.txtSysProdCode39 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 245:
            this.txtSysProdDescrip39 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 246:
            this.txtSysProdSName39 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 247:
            this.txtSysProdMPG39 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 248:
            this.txtSysProdCode40 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 249:
            this.txtSysProdDescrip40 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 250:
            this.txtSysProdSName40 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 251:
            this.txtSysProdMPG40 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 252:
            this.txtSysProdCode41 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 253:
            this.txtSysProdDescrip41 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 254:
            this.txtSysProdSName41 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 255:
            this.txtSysProdMPG41 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 256:
            this.txtSysProdCode42 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 257:
            this.txtSysProdDescrip42 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 258:
            this.txtSysProdSName42 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 259:
            this.txtSysProdMPG42 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 260:
            this.txtSysProdCode43 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 261:
            this.txtSysProdDescrip43 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 262:
            this.txtSysProdSName43 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 263:
            this.txtSysProdMPG43 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 264:
            this.txtSysProdCode44 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 265:
            this.txtSysProdDescrip44 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 266:
            this.txtSysProdSName44 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 267:
            this.txtSysProdMPG44 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 268:
            this.txtSysProdCode45 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 269:
            this.txtSysProdDescrip45 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 270:
            this.txtSysProdSName45 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 271:
            this.txtSysProdMPG45 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 272:
            this.txtSysProdCode46 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 273:
            this.txtSysProdDescrip46 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 274:
            this.txtSysProdSName46 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 275:
            this.txtSysProdMPG46 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 276:
            this.txtSysProdCode47 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 277:
            this.txtSysProdDescrip47 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 278:
            this.txtSysProdSName47 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 279:
            this.txtSysProdMPG47 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 280:
            this.txtSysProdCode48 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 281:
            this.txtSysProdDescrip48 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 282:
            this.txtSysProdSName48 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 283:
            this.txtSysProdMPG48 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 284:
            this.txtSysProdCode49 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 285:
            this.txtSysProdDescrip49 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 286:
            this.txtSysProdSName49 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 287:
            this.txtSysProdMPG49 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 288:
            this.txtSysProdCode50 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 289:
            this.txtSysProdDescrip50 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 290:
            this.txtSysProdSName50 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 291:
            this.txtSysProdMPG50 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 292:
            this.txtSysProdCode51 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 293:
            this.txtSysProdDescrip51 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 294:
            this.txtSysProdSName51 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 295:
            this.txtSysProdMPG51 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 296:
            this.txtSysProdCode52 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 297:
            this.txtSysProdDescrip52 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 298:
            this.txtSysProdSName52 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 299:
            this.txtSysProdMPG52 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 300:
            this.txtSysProdCode53 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 301:
            this.txtSysProdDescrip53 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 302:
            this.txtSysProdSName53 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 303:
            this.txtSysProdMPG53 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 304:
            this.txtSysProdCode54 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 305:
            this.txtSysProdDescrip54 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 306:
            this.txtSysProdSName54 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 307:
            this.txtSysProdMPG54 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 308:
            this.txtSysProdCode55 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 309:
            this.txtSysProdDescrip55 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 310:
            this.txtSysProdSName55 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 311:
            this.txtSysProdMPG55 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 312:
            this.txtSysProdCode56 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 313:
            this.txtSysProdDescrip56 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 314:
            this.txtSysProdSName56 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 315:
            this.txtSysProdMPG56 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 316:
            this.txtSysProdCode57 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 317:
            this.txtSysProdDescrip57 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 318:
            this.txtSysProdSName57 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 319:
            this.txtSysProdMPG57 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 320:
            this.txtSysProdCode58 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 321:
            this.txtSysProdDescrip58 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 322:
            this.txtSysProdSName58 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 323:
            this.txtSysProdMPG58 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 324:
            this.txtSysProdCode59 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 325:
            this.txtSysProdDescrip59 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 326:
            this.txtSysProdSName59 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 327:
            this.txtSysProdMPG59 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 328:
            this.txtSysProdCode60 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 329:
            this.txtSysProdDescrip60 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 330:
            this.txtSysProdSName60 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 331:
            this.txtSysProdMPG60 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 332:
            this.txtSysProdCode61 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 333:
            this.txtSysProdDescrip61 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 334:
            this.txtSysProdSName61 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 335:
            this.txtSysProdMPG61 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 336:
            this.txtSysProdCode62 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 337:
            this.txtSysProdDescrip62 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 338:
            this.txtSysProdSName62 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 339:
            this.txtSysProdMPG62 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 340:
            this.txtSysProdCode63 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 341:
            this.txtSysProdDescrip63 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 342:
            this.txtSysProdSName63 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 343:
            this.txtSysProdMPG63 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 344:
            this.txtSysProdCode64 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 345:
            this.txtSysProdDescrip64 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 346:
            this.txtSysProdSName64 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 347:
            this.txtSysProdMPG64 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 348:
            this.txtSysProdCode65 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 349:
            this.txtSysProdDescrip65 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 350:
            this.txtSysProdSName65 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 351:
            this.txtSysProdMPG65 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 352:
            this.txtSysProdCode66 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 353:
            this.txtSysProdDescrip66 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 354:
            this.txtSysProdSName66 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 355:
            this.txtSysProdMPG66 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 356:
            this.txtSysProdCode67 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 357:
            this.txtSysProdDescrip67 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 358:
            this.txtSysProdSName67 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 359:
            this.txtSysProdMPG67 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 360:
            this.txtSysProdCode68 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 361:
            this.txtSysProdDescrip68 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 362:
            this.txtSysProdSName68 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 363:
            this.txtSysProdMPG68 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 364:
            this.txtSysProdCode69 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 365:
            this.txtSysProdDescrip69 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 366:
            this.txtSysProdSName69 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 367:
            this.txtSysProdMPG69 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 368:
            this.txtSysProdCode70 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 369:
            this.txtSysProdDescrip70 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 370:
            this.txtSysProdSName70 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 371:
            this.txtSysProdMPG70 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 372:
            this.txtSysProdCode71 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 373:
            this.txtSysProdDescrip71 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 374:
            this.txtSysProdSName71 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 375:
            this.txtSysProdMPG71 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 376:
            this.txtSysProdCode72 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 377:
            this.txtSysProdDescrip72 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 378:
            this.txtSysProdSName72 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 379:
            this.txtSysProdMPG72 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 380:
            this.txtSysProdCode73 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 381:
            this.txtSysProdDescrip73 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 382:
            this.txtSysProdSName73 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 383:
            this.txtSysProdMPG73 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 384:
            this.txtSysProdCode74 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 385:
            this.txtSysProdDescrip74 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 386:
            this.txtSysProdSName74 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 387:
            this.txtSysProdMPG74 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 388:
            this.txtSysProdCode75 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 389:
            this.txtSysProdDescrip75 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 390:
            this.txtSysProdSName75 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 391:
            this.txtSysProdMPG75 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 392:
            this.txtSysProdCode76 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 393:
            this.txtSysProdDescrip76 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 394:
            this.txtSysProdSName76 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 395:
            this.txtSysProdMPG76 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 396:
            this.txtSysProdCode77 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 397:
            this.txtSysProdDescrip77 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 398:
            this.txtSysProdSName77 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 399:
            this.txtSysProdMPG77 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 400:
            this.txtSysProdCode78 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 401:
            this.txtSysProdDescrip78 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 402:
            this.txtSysProdSName78 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 403:
            this.txtSysProdMPG78 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 404:
            this.txtSysProdCode79 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 405:
            this.txtSysProdDescrip79 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 406:
            this.txtSysProdSName79 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 407:
            this.txtSysProdMPG79 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 408:
            this.txtSysProdCode80 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 409:
            this.txtSysProdDescrip80 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 410:
            this.txtSysProdSName80 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 411:
            this.txtSysProdMPG80 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 412:
            this.txtSysProdCode81 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 413:
            this.txtSysProdDescrip81 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 414:
            this.txtSysProdSName81 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 415:
            this.txtSysProdMPG81 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 416:
            this.txtSysProdCode82 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 417:
            this.txtSysProdDescrip82 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 418:
            this.txtSysProdSName82 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 419:
            this.txtSysProdMPG82 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 420:
            this.txtSysProdCode83 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 421:
            this.txtSysProdDescrip83 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 422:
            this.txtSysProdSName83 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 423:
            this.txtSysProdMPG83 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 424:
            this.txtSysProdCode84 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 425:
            this.txtSysProdDescrip84 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 426:
            this.txtSysProdSName84 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 427:
            this.txtSysProdMPG84 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 428:
            this.txtSysProdCode85 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 429:
            this.txtSysProdDescrip85 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 430:
            this.txtSysProdSName85 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 431:
            this.txtSysProdMPG85 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 432:
            this.txtSysProdCode86 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 433:
            this.txtSysProdDescrip86 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 434:
            this.txtSysProdSName86 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 435:
            this.txtSysProdMPG86 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 436:
            this.txtSysProdCode87 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 437:
            this.txtSysProdDescrip87 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 438:
            this.txtSysProdSName87 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 439:
            this.txtSysProdMPG87 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 440:
            this.txtSysProdCode88 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 441:
            this.txtSysProdDescrip88 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 442:
            this.txtSysProdSName88 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 443:
            this.txtSysProdMPG88 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 444:
            this.txtSysProdCode89 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 445:
            this.txtSysProdDescrip89 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 446:
            this.txtSysProdSName89 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 447:
            this.txtSysProdMPG89 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 448:
            this.txtSysProdCode90 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 449:
            this.txtSysProdDescrip90 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 450:
            this.txtSysProdSName90 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 451:
            this.txtSysProdMPG90 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 452:
            this.txtSysProdCode91 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 453:
            this.txtSysProdDescrip91 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 454:
            this.txtSysProdSName91 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 455:
            this.txtSysProdMPG91 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 456:
            this.txtSysProdCode92 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 457:
            this.txtSysProdDescrip92 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 458:
            this.txtSysProdSName92 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 459:
            this.txtSysProdMPG92 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 460:
            this.txtSysProdCode93 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 461:
            this.txtSysProdDescrip93 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 462:
            this.txtSysProdSName93 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 463:
            this.txtSysProdMPG93 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 464:
            this.txtSysProdCode94 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 465:
            this.txtSysProdDescrip94 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 466:
            this.txtSysProdSName94 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 467:
            this.txtSysProdMPG94 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 468:
            this.txtSysProdCode95 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 469:
            this.txtSysProdDescrip95 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 470:
            this.txtSysProdSName95 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 471:
            this.txtSysProdMPG95 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 472:
            this.txtSysProdCode96 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 473:
            this.txtSysProdDescrip96 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 474:
            this.txtSysProdSName96 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 475:
            this.txtSysProdMPG96 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 476:
            this.txtSysProdCode97 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 477:
            this.txtSysProdDescrip97 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 478:
            this.txtSysProdSName97 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 479:
            this.txtSysProdMPG97 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 480:
            this.txtSysProdCode98 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 481:
            this.txtSysProdDescrip98 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 482:
            this.txtSysProdSName98 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 483:
            this.txtSysProdMPG98 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 484:
            this.txtSysProdCode99 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 485:
            this.txtSysProdDescrip99 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 486:
            this.txtSysProdSName99 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 487:
            this.txtSysProdMPG99 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 488:
            this.txtSysProdCode100 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 489:
            this.txtSysProdDescrip100 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 490:
            this.txtSysProdSName100 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 491:
            this.txtSysProdMPG100 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 492:
            this.txtSysProdCode101 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 493:
            this.txtSysProdDescrip101 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 494:
            this.txtSysProdSName101 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 495:
            this.txtSysProdMPG101 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 496:
            this.txtSysProdCode102 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 497:
            this.txtSysProdDescrip102 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 498:
            this.txtSysProdSName102 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 499:
            this.txtSysProdMPG102 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 500:
            this.txtSysProdCode103 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 501:
            this.txtSysProdDescrip103 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 502:
            this.txtSysProdSName103 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 503:
            this.txtSysProdMPG103 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 504:
            this.txtSysProdCode104 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 505:
            this.txtSysProdDescrip104 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 506:
            this.txtSysProdSName104 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 507:
            this.txtSysProdMPG104 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 508:
            this.txtSysProdCode105 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 509:
            this.txtSysProdDescrip105 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 510:
            this.txtSysProdSName105 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 511:
            this.txtSysProdMPG105 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 512:
            this.txtSysProdCode106 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 513:
            this.txtSysProdDescrip106 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 514:
            this.txtSysProdSName106 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 515:
            this.txtSysProdMPG106 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 516:
            this.txtSysProdCode107 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 517:
            this.txtSysProdDescrip107 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 518:
            this.txtSysProdSName107 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 519:
            this.txtSysProdMPG107 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 520:
            this.txtSysProdCode108 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 521:
            this.txtSysProdDescrip108 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 522:
            this.txtSysProdSName108 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 523:
            this.txtSysProdMPG108 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 524:
            this.txtSysProdCode109 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 525:
            this.txtSysProdDescrip109 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 526:
            this.txtSysProdSName109 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 527:
            this.txtSysProdMPG109 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 528:
            this.txtSysProdCode110 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 529:
            this.txtSysProdDescrip110 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 530:
            this.txtSysProdSName110 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 531:
            this.txtSysProdMPG110 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 532:
            this.txtSysProdCode111 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 533:
            this.txtSysProdDescrip111 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 534:
            this.txtSysProdSName111 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 535:
            this.txtSysProdMPG111 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 536:
            this.txtSysProdCode112 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 537:
            this.txtSysProdDescrip112 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 538:
            this.txtSysProdSName112 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 539:
            this.txtSysProdMPG112 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 540:
            this.txtSysProdCode113 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 541:
            this.txtSysProdDescrip113 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 542:
            this.txtSysProdSName113 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 543:
            this.txtSysProdMPG113 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 544:
            this.txtSysProdCode114 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 545:
            this.txtSysProdDescrip114 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 546:
            this.txtSysProdSName114 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 547:
            this.txtSysProdMPG114 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 548:
            this.txtSysProdCode115 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 549:
            this.txtSysProdDescrip115 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 550:
            this.txtSysProdSName115 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 551:
            this.txtSysProdMPG115 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 552:
            this.txtSysProdCode116 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 553:
            this.txtSysProdDescrip116 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 554:
            this.txtSysProdSName116 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 555:
            this.txtSysProdMPG116 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 556:
            this.txtSysProdCode117 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 557:
            this.txtSysProdDescrip117 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 558:
            this.txtSysProdSName117 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 559:
            this.txtSysProdMPG117 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 560:
            this.txtSysProdCode118 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 561:
            this.txtSysProdDescrip118 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 562:
            this.txtSysProdSName118 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 563:
            this.txtSysProdMPG118 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 564:
            this.txtSysProdCode119 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 565:
            this.txtSysProdDescrip119 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 566:
            this.txtSysProdSName119 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 567:
            this.txtSysProdMPG119 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 568:
            this.txtSysProdCode120 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 569:
            this.txtSysProdDescrip120 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 570:
            this.txtSysProdSName120 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 571:
            this.txtSysProdMPG120 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 572:
            this.txtSysProdCode121 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 573:
            this.txtSysProdDescrip121 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 574:
            this.txtSysProdSName121 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 575:
            this.txtSysProdMPG121 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 576:
            this.txtSysProdCode122 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 577:
            this.txtSysProdDescrip122 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 578:
            this.txtSysProdSName122 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 579:
            this.txtSysProdMPG122 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 580:
            this.txtSysProdCode123 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 581:
            this.txtSysProdDescrip123 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 582:
            this.txtSysProdSName123 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 583:
            this.txtSysProdMPG123 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 584:
            this.txtSysProdCode124 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 585:
            this.txtSysProdDescrip124 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 586:
            this.txtSysProdSName124 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 587:
            this.txtSysProdMPG124 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 588:
            this.txtSysProdCode125 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 589:
            this.txtSysProdDescrip125 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 590:
            this.txtSysProdSName125 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 591:
            this.txtSysProdMPG125 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 592:
            this.txtSysProdCode126 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 593:
            this.txtSysProdDescrip126 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 594:
            this.txtSysProdSName126 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 595:
            this.txtSysProdMPG126 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 596:
            this.txtSysProdCode127 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 597:
            this.txtSysProdDescrip127 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 598:
            this.txtSysProdSName127 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 599:
            this.txtSysProdMPG127 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 600:
            this.txtSysProdCode128 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 601:
            this.txtSysProdDescrip128 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 602:
            this.txtSysProdSName128 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 603:
            this.txtSysProdMPG128 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 604:
            this.txtSysProdCode129 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 605:
            this.txtSysProdDescrip129 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 606:
            this.txtSysProdSName129 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 607:
            this.txtSysProdMPG129 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 608:
            this.txtSysProdCode130 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 609:
            this.txtSysProdDescrip130 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 610:
            this.txtSysProdSName130 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 611:
            this.txtSysProdMPG130 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 612:
            this.txtSysProdCode131 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 613:
            this.txtSysProdDescrip131 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 614:
            this.txtSysProdSName131 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 615:
            this.txtSysProdMPG131 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 616:
            this.txtSysProdCode132 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 617:
            this.txtSysProdDescrip132 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 618:
            this.txtSysProdSName132 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 619:
            this.txtSysProdMPG132 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 620:
            this.txtSysProdCode133 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 621:
            this.txtSysProdDescrip133 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 622:
            this.txtSysProdSName133 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 623:
            this.txtSysProdMPG133 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 624:
            this.txtSysProdCode134 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 625:
            this.txtSysProdDescrip134 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 626:
            this.txtSysProdSName134 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 627:
            this.txtSysProdMPG134 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 628:
            this.txtSysProdCode135 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 629:
            this.txtSysProdDescrip135 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 630:
            this.txtSysProdSName135 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 631:
            this.txtSysProdMPG135 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 632:
            this.txtSysProdCode136 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 633:
            this.txtSysProdDescrip136 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 634:
            this.txtSysProdSName136 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 635:
            this.txtSysProdMPG136 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 636:
            this.txtSysProdCode137 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 637:
            this.txtSysProdDescrip137 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 638:
            this.txtSysProdSName137 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 639:
            this.txtSysProdMPG137 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 640:
            this.txtSysProdCode138 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 641:
            this.txtSysProdDescrip138 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 642:
            this.txtSysProdSName138 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 643:
            this.txtSysProdMPG138 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 644:
            this.txtSysProdCode139 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 645:
            this.txtSysProdDescrip139 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 646:
            this.txtSysProdSName139 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 647:
            this.txtSysProdMPG139 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 648:
            this.txtSysProdCode140 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 649:
            this.txtSysProdDescrip140 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 650:
            this.txtSysProdSName140 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 651:
            this.txtSysProdMPG140 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 652:
            this.txtSysProdCode141 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 653:
            this.txtSysProdDescrip141 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 654:
            this.txtSysProdSName141 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 655:
            this.txtSysProdMPG141 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 656:
            this.txtSysProdCode142 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 657:
            this.txtSysProdDescrip142 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 658:
            this.txtSysProdSName142 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 659:
            this.txtSysProdMPG142 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 660:
            this.txtSysProdCode143 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 661:
            this.txtSysProdDescrip143 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 662:
            this.txtSysProdSName143 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 663:
            this.txtSysProdMPG143 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 664:
            this.txtSysProdCode144 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 665:
            this.txtSysProdDescrip144 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 666:
            this.txtSysProdSName144 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 667:
            this.txtSysProdMPG144 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 668:
            this.txtSysProdCode145 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 669:
            this.txtSysProdDescrip145 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 670:
            this.txtSysProdSName145 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 671:
            this.txtSysProdMPG145 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 672:
            this.txtSysProdCode146 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 673:
            this.txtSysProdDescrip146 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 674:
            this.txtSysProdSName146 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 675:
            this.txtSysProdMPG146 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 676:
            this.txtSysProdCode147 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 677:
            this.txtSysProdDescrip147 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 678:
            this.txtSysProdSName147 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 679:
            this.txtSysProdMPG147 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 680:
            this.txtSysProdCode148 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 681:
            this.txtSysProdDescrip148 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 682:
            this.txtSysProdSName148 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 683:
            this.txtSysProdMPG148 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 684:
            this.txtSysProdCode149 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 685:
            this.txtSysProdDescrip149 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 686:
            this.txtSysProdSName149 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 687:
            this.txtSysProdMPG149 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 688:
            this.txtSysProdCode150 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 689:
            this.txtSysProdDescrip150 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 690:
            this.txtSysProdSName150 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 691:
            this.txtSysProdMPG150 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 692:
            this.TABProductRestriction = ((System.Windows.Controls.TabItem)(target));
            
            #line 1711 "Accessories.xaml"
            this.TABProductRestriction.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABProductRestriction_Selected));
            
            #line default
            #line hidden
            return;
            case 693:
            this.txtSysPrdRestcode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 694:
            this.txtSysPrdRestDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 695:
            this.txtSysPrdRestcode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 696:
            this.txtSysPrdRestDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 697:
            this.txtSysPrdRestcode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 698:
            this.txtSysPrdRestDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 699:
            this.txtSysPrdRestcode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 700:
            this.txtSysPrdRestDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 701:
            this.txtSysPrdRestcode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 702:
            this.txtSysPrdRestDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 703:
            this.txtSysPrdRestcode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 704:
            this.txtSysPrdRestDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 705:
            this.txtSysPrdRestcode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 706:
            this.txtSysPrdRestDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 707:
            this.txtSysPrdRestcode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 708:
            this.txtSysPrdRestDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 709:
            this.txtSysPrdRestcode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 710:
            this.txtSysPrdRestDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 711:
            this.txtSysPrdRestcode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 712:
            this.txtSysPrdRestDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 713:
            this.txtSysPrdRestcode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 714:
            this.txtSysPrdRestDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 715:
            this.txtSysPrdRestcode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 716:
            this.txtSysPrdRestDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 717:
            this.txtSysPrdRestcode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 718:
            this.txtSysPrdRestDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 719:
            this.txtSysPrdRestcode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 720:
            this.txtSysPrdRestDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 721:
            this.txtSysPrdRestcode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 722:
            this.txtSysPrdRestDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 723:
            this.txtSysPrdRestcode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 724:
            this.txtSysPrdRestDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 725:
            this.TABQuantityRestriction = ((System.Windows.Controls.TabItem)(target));
            
            #line 1809 "Accessories.xaml"
            this.TABQuantityRestriction.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABQuantityRestriction_Selected));
            
            #line default
            #line hidden
            return;
            case 726:
            this.txtSysQtyRestCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 727:
            this.txtSysQtyRestDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 728:
            this.txtSysQtyRestCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 729:
            this.txtSysQtyRestDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 730:
            this.txtSysQtyRestCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 731:
            this.txtSysQtyRestDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 732:
            this.txtSysQtyRestCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 733:
            this.txtSysQtyRestDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 734:
            this.txtSysQtyRestCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 735:
            this.txtSysQtyRestDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 736:
            this.txtSysQtyRestCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 737:
            this.txtSysQtyRestDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 738:
            this.txtSysQtyRestCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 739:
            this.txtSysQtyRestDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 740:
            this.txtSysQtyRestCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 741:
            this.txtSysQtyRestDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 742:
            this.txtSysQtyRestCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 743:
            this.txtSysQtyRestDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 744:
            this.txtSysQtyRestCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 745:
            this.txtSysQtyRestDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 746:
            this.txtSysQtyRestCode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 747:
            this.txtSysQtyRestDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 748:
            this.txtSysQtyRestCode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 749:
            this.txtSysQtyRestDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 750:
            this.txtSysQtyRestCode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 751:
            this.txtSysQtyRestDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 752:
            this.txtSysQtyRestCode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 753:
            this.txtSysQtyRestDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 754:
            this.txtSysQtyRestCode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 755:
            this.txtSysQtyRestDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 756:
            this.txtSysQtyRestCode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 757:
            this.txtSysQtyRestDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 758:
            this.TABMessagePrompts = ((System.Windows.Controls.TabItem)(target));
            
            #line 1865 "Accessories.xaml"
            this.TABMessagePrompts.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABMessagePrompts_Selected));
            
            #line default
            #line hidden
            return;
            case 759:
            this.txtSysMsgPromptID0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 760:
            this.txtSysMsgPromptDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 761:
            this.txtSysMsgPromptType0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 762:
            this.txtSysMsgPromptLength0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 763:
            this.txtSysMsgPromptID1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 764:
            this.txtSysMsgPromptDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 765:
            this.txtSysMsgPromptType1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 766:
            this.txtSysMsgPromptLength1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 767:
            this.txtSysMsgPromptID2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 768:
            this.txtSysMsgPromptDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 769:
            this.txtSysMsgPromptType2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 770:
            this.txtSysMsgPromptLength2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 771:
            this.txtSysMsgPromptID3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 772:
            this.txtSysMsgPromptDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 773:
            this.txtSysMsgPromptType3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 774:
            this.txtSysMsgPromptLength3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 775:
            this.txtSysMsgPromptID4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 776:
            this.txtSysMsgPromptDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 777:
            this.txtSysMsgPromptType4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 778:
            this.txtSysMsgPromptLength4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 779:
            this.txtSysMsgPromptID5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 780:
            this.txtSysMsgPromptDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 781:
            this.txtSysMsgPromptType5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 782:
            this.txtSysMsgPromptLength5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 783:
            this.txtSysMsgPromptID6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 784:
            this.txtSysMsgPromptDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 785:
            this.txtSysMsgPromptType6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 786:
            this.txtSysMsgPromptLength6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 787:
            this.txtSysMsgPromptID7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 788:
            this.txtSysMsgPromptDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 789:
            this.txtSysMsgPromptType7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 790:
            this.txtSysMsgPromptLength7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 791:
            this.txtSysMsgPromptID8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 792:
            this.txtSysMsgPromptDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 793:
            this.txtSysMsgPromptType8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 794:
            this.txtSysMsgPromptLength8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 795:
            this.txtSysMsgPromptID9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 796:
            this.txtSysMsgPromptDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 797:
            this.txtSysMsgPromptType9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 798:
            this.txtSysMsgPromptLength9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 799:
            this.txtSysMsgPromptID10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 800:
            this.txtSysMsgPromptDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 801:
            this.txtSysMsgPromptType10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 802:
            this.txtSysMsgPromptLength10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 803:
            this.txtSysMsgPromptID11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 804:
            this.txtSysMsgPromptDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 805:
            this.txtSysMsgPromptType11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 806:
            this.txtSysMsgPromptLength11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 807:
            this.txtSysMsgPromptID12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 808:
            this.txtSysMsgPromptDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 809:
            this.txtSysMsgPromptType12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 810:
            this.txtSysMsgPromptLength12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 811:
            this.txtSysMsgPromptID13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 812:
            this.txtSysMsgPromptDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 813:
            this.txtSysMsgPromptType13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 814:
            this.txtSysMsgPromptLength13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 815:
            this.txtSysMsgPromptID14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 816:
            this.txtSysMsgPromptDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 817:
            this.txtSysMsgPromptType14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 818:
            this.txtSysMsgPromptLength14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 819:
            this.txtSysMsgPromptID15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 820:
            this.txtSysMsgPromptDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 821:
            this.txtSysMsgPromptType15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 822:
            this.txtSysMsgPromptLength15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 823:
            this.txtSysMsgPromptID36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 824:
            this.txtSysMsgPromptDescrip36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 825:
            this.txtSysMsgPromptType36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 826:
            this.txtSysMsgPromptLength36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 827:
            this.txtSysMsgPromptID17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 828:
            this.txtSysMsgPromptDescrip17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 829:
            this.txtSysMsgPromptType17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 830:
            this.txtSysMsgPromptLength17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 831:
            this.txtSysMsgPromptID18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 832:
            this.txtSysMsgPromptDescrip18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 833:
            this.txtSysMsgPromptType18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 834:
            this.txtSysMsgPromptLength18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 835:
            this.txtSysMsgPromptID19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 836:
            this.txtSysMsgPromptDescrip19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 837:
            this.txtSysMsgPromptType19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 838:
            this.txtSysMsgPromptLength19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 839:
            this.txtSysMsgPromptID20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 840:
            this.txtSysMsgPromptDescrip20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 841:
            this.txtSysMsgPromptType20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 842:
            this.txtSysMsgPromptLength20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 843:
            this.TABChipKeyLower = ((System.Windows.Controls.TabItem)(target));
            
            #line 1995 "Accessories.xaml"
            this.TABChipKeyLower.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABChipKeyLower_Selected));
            
            #line default
            #line hidden
            return;
            case 844:
            this.txtSysChipKeyLowLimitCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 845:
            this.txtSysChipKeyLowLimitDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 846:
            this.txtSysChipKeyLowLimitCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 847:
            this.txtSysChipKeyLowLimitDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 848:
            this.txtSysChipKeyLowLimitCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 849:
            this.txtSysChipKeyLowLimitDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 850:
            this.txtSysChipKeyLowLimitCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 851:
            this.txtSysChipKeyLowLimitDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 852:
            this.txtSysChipKeyLowLimitCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 853:
            this.txtSysChipKeyLowLimitDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 854:
            this.txtSysChipKeyLowLimitCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 855:
            this.txtSysChipKeyLowLimitDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 856:
            this.txtSysChipKeyLowLimitCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 857:
            this.txtSysChipKeyLowLimitDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 858:
            this.txtSysChipKeyLowLimitCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 859:
            this.txtSysChipKeyLowLimitDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 860:
            this.txtSysChipKeyLowLimitCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 861:
            this.txtSysChipKeyLowLimitDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 862:
            this.txtSysChipKeyLowLimitCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 863:
            this.txtSysChipKeyLowLimitDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 864:
            this.txtSysChipKeyLowLimitCode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 865:
            this.txtSysChipKeyLowLimitDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 866:
            this.txtSysChipKeyLowLimitCode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 867:
            this.txtSysChipKeyLowLimitDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 868:
            this.txtSysChipKeyLowLimitCode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 869:
            this.txtSysChipKeyLowLimitDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 870:
            this.txtSysChipKeyLowLimitCode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 871:
            this.txtSysChipKeyLowLimitDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 872:
            this.txtSysChipKeyLowLimitCode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 873:
            this.txtSysChipKeyLowLimitDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 874:
            this.TABChipKeyUpper = ((System.Windows.Controls.TabItem)(target));
            
            #line 2077 "Accessories.xaml"
            this.TABChipKeyUpper.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABChipKeyUpper_Selected));
            
            #line default
            #line hidden
            return;
            case 875:
            this.txtSysChipKeyUpperLimitCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 876:
            this.txtSysChipKeyUpperLimitDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 877:
            this.txtSysChipKeyUpperLimitCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 878:
            this.txtSysChipKeyUpperLimitDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 879:
            this.txtSysChipKeyUpperLimitCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 880:
            this.txtSysChipKeyUpperLimitDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 881:
            this.txtSysChipKeyUpperLimitCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 882:
            this.txtSysChipKeyUpperLimitDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 883:
            this.txtSysChipKeyUpperLimitCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 884:
            this.txtSysChipKeyUpperLimitDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 885:
            this.txtSysChipKeyUpperLimitCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 886:
            this.txtSysChipKeyUpperLimitDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 887:
            this.txtSysChipKeyUpperLimitCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 888:
            this.txtSysChipKeyUpperLimitDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 889:
            this.txtSysChipKeyUpperLimitCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 890:
            this.txtSysChipKeyUpperLimitDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 891:
            this.txtSysChipKeyUpperLimitCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 892:
            this.txtSysChipKeyUpperLimitDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 893:
            this.txtSysChipKeyUpperLimitCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 894:
            this.txtSysChipKeyUpperLimitDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 895:
            this.txtSysChipKeyUpperLimitCode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 896:
            this.txtSysChipKeyUpperLimitDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 897:
            this.txtSysChipKeyUpperLimitCode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 898:
            this.txtSysChipKeyUpperLimitDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 899:
            this.txtSysChipKeyUpperLimitCode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 900:
            this.txtSysChipKeyUpperLimitDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 901:
            this.txtSysChipKeyUpperLimitCode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 902:
            this.txtSysChipKeyUpperLimitDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 903:
            this.txtSysChipKeyUpperLimitCode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 904:
            this.txtSysChipKeyUpperLimitDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 905:
            this.TABChipDailyLimits = ((System.Windows.Controls.TabItem)(target));
            
            #line 2159 "Accessories.xaml"
            this.TABChipDailyLimits.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABChipDailyLimits_Selected));
            
            #line default
            #line hidden
            return;
            case 906:
            this.txtSysChipKeyDailyLimitCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 907:
            this.txtSysChipKeyDailyLimitDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 908:
            this.txtSysChipKeyDailyLimitCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 909:
            this.txtSysChipKeyDailyLimitDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 910:
            this.txtSysChipKeyDailyLimitCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 911:
            this.txtSysChipKeyDailyLimitDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 912:
            this.txtSysChipKeyDailyLimitCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 913:
            this.txtSysChipKeyDailyLimitDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 914:
            this.txtSysChipKeyDailyLimitCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 915:
            this.txtSysChipKeyDailyLimitDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 916:
            this.txtSysChipKeyDailyLimitCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 917:
            this.txtSysChipKeyDailyLimitDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 918:
            this.txtSysChipKeyDailyLimitCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 919:
            this.txtSysChipKeyDailyLimitDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 920:
            this.txtSysChipKeyDailyLimitCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 921:
            this.txtSysChipKeyDailyLimitDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 922:
            this.txtSysChipKeyDailyLimitCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 923:
            this.txtSysChipKeyDailyLimitDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 924:
            this.txtSysChipKeyDailyLimitCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 925:
            this.txtSysChipKeyDailyLimitDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 926:
            this.TABChipKeyMethods = ((System.Windows.Controls.TabItem)(target));
            
            #line 2223 "Accessories.xaml"
            this.TABChipKeyMethods.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABChipKeyMethods_Selected));
            
            #line default
            #line hidden
            return;
            case 927:
            this.txtSysChipKeyMethodCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 928:
            this.txtSysChipKeyMethodDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 929:
            this.txtSysChipKeyMethodCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 930:
            this.txtSysChipKeyMethodDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 931:
            this.txtSysChipKeyMethodCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 932:
            this.txtSysChipKeyMethodDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 933:
            this.txtSysChipKeyMethodCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 934:
            this.txtSysChipKeyMethodDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 935:
            this.txtSysChipKeyMethodCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 936:
            this.txtSysChipKeyMethodDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 937:
            this.TABCardStatus = ((System.Windows.Controls.TabItem)(target));
            
            #line 2277 "Accessories.xaml"
            this.TABCardStatus.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABCardStatus_Selected));
            
            #line default
            #line hidden
            return;
            case 938:
            this.txtSysCardStatuscode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 939:
            this.txtSysCardStatusDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 940:
            this.txtSysCardStatuscode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 941:
            this.txtSysCardStatusDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 942:
            this.txtSysCardStatuscode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 943:
            this.txtSysCardStatusDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 944:
            this.txtSysCardStatuscode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 945:
            this.txtSysCardStatusDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 946:
            this.txtSysCardStatuscode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 947:
            this.txtSysCardStatusDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 948:
            this.txtSysCardStatuscode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 949:
            this.txtSysCardStatusDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 950:
            this.txtSysCardStatuscode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 951:
            this.txtSysCardStatusDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 952:
            this.txtSysCardStatuscode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 953:
            this.txtSysCardStatusDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 954:
            this.txtSysCardStatuscode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 955:
            this.txtSysCardStatusDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 956:
            this.txtSysCardStatuscode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 957:
            this.txtSysCardStatusDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 958:
            this.txtSysCardStatuscode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 959:
            this.txtSysCardStatusDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 960:
            this.txtSysCardStatuscode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 961:
            this.txtSysCardStatusDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 962:
            this.txtSysCardStatuscode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 963:
            this.txtSysCardStatusDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 964:
            this.txtSysCardStatuscode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 965:
            this.txtSysCardStatusDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 966:
            this.txtSysCardStatuscode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 967:
            this.txtSysCardStatusDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 968:
            this.txtSysCardStatuscode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 969:
            this.txtSysCardStatusDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 970:
            this.TABCardTypes = ((System.Windows.Controls.TabItem)(target));
            
            #line 2375 "Accessories.xaml"
            this.TABCardTypes.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.TABCardTypes_Selected));
            
            #line default
            #line hidden
            return;
            case 971:
            this.txtSysCardTypeCode0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 972:
            this.txtSysCardTypeDescrip0 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 973:
            this.txtSysCardTypeCode1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 974:
            this.txtSysCardTypeDescrip1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 975:
            this.txtSysCardTypeCode2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 976:
            this.txtSysCardTypeDescrip2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 977:
            this.txtSysCardTypeCode3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 978:
            this.txtSysCardTypeDescrip3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 979:
            this.txtSysCardTypeCode4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 980:
            this.txtSysCardTypeDescrip4 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 981:
            this.txtSysCardTypeCode5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 982:
            this.txtSysCardTypeDescrip5 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 983:
            this.txtSysCardTypeCode6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 984:
            this.txtSysCardTypeDescrip6 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 985:
            this.txtSysCardTypeCode7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 986:
            this.txtSysCardTypeDescrip7 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 987:
            this.txtSysCardTypeCode8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 988:
            this.txtSysCardTypeDescrip8 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 989:
            this.txtSysCardTypeCode9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 990:
            this.txtSysCardTypeDescrip9 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 991:
            this.txtSysCardTypeCode10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 992:
            this.txtSysCardTypeDescrip10 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 993:
            this.txtSysCardTypeCode11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 994:
            this.txtSysCardTypeDescrip11 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 995:
            this.txtSysCardTypeCode12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 996:
            this.txtSysCardTypeDescrip12 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 997:
            this.txtSysCardTypeCode13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 998:
            this.txtSysCardTypeDescrip13 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 999:
            this.txtSysCardTypeCode14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1000:
            this.txtSysCardTypeDescrip14 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1001:
            this.txtSysCardTypeCode15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1002:
            this.txtSysCardTypeDescrip15 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1003:
            this.txtSysCardTypeCode16 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1004:
            this.txtSysCardTypeDescrip16 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1005:
            this.txtSysCardTypeCode17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1006:
            this.txtSysCardTypeDescrip17 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1007:
            this.txtSysCardTypeCode18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1008:
            this.txtSysCardTypeDescrip18 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1009:
            this.txtSysCardTypeCode19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1010:
            this.txtSysCardTypeDescrip19 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1011:
            this.txtSysCardTypeCode20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1012:
            this.txtSysCardTypeDescrip20 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1013:
            this.txtSysCardTypeCode21 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1014:
            this.txtSysCardTypeDescrip21 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1015:
            this.txtSysCardTypeCode22 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1016:
            this.txtSysCardTypeDescrip22 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1017:
            this.txtSysCardTypeCode23 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1018:
            this.txtSysCardTypeDescrip23 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1019:
            this.txtSysCardTypeCode24 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1020:
            this.txtSysCardTypeDescrip24 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1021:
            this.txtSysCardTypeCode25 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1022:
            this.txtSysCardTypeDescrip25 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1023:
            this.txtSysCardTypeCode26 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1024:
            this.txtSysCardTypeDescrip26 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1025:
            this.txtSysCardTypeCode27 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1026:
            this.txtSysCardTypeDescrip27 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1027:
            this.txtSysCardTypeCode28 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1028:
            this.txtSysCardTypeDescrip28 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1029:
            this.txtSysCardTypeCode29 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1030:
            this.txtSysCardTypeDescrip29 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1031:
            this.txtSysCardTypeCode30 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1032:
            this.txtSysCardTypeDescrip30 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1033:
            this.txtSysCardTypeCode31 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1034:
            this.txtSysCardTypeDescrip31 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1035:
            this.txtSysCardTypeCode32 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1036:
            this.txtSysCardTypeDescrip32 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1037:
            this.txtSysCardTypeCode33 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1038:
            this.txtSysCardTypeDescrip33 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1039:
            this.txtSysCardTypeCode34 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1040:
            this.txtSysCardTypeDescrip34 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1041:
            this.txtSysCardTypeCode35 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1042:
            this.txtSysCardTypeDescrip35 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1043:
            this.txtSysCardTypeCode36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1044:
            this.txtSysCardTypeDescrip36 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1045:
            this.txtSysCardTypeCode37 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1046:
            this.txtSysCardTypeDescrip37 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1047:
            this.txtSysCardTypeCode38 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1048:
            this.txtSysCardTypeDescrip38 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1049:
            this.txtSysCardTypeCode39 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1050:
            this.txtSysCardTypeDescrip39 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1051:
            this.txtSysCardTypeCode40 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1052:
            this.txtSysCardTypeDescrip40 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1053:
            this.txtSysCardTypeCode41 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1054:
            this.txtSysCardTypeDescrip41 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1055:
            this.txtSysCardTypeCode42 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1056:
            this.txtSysCardTypeDescrip42 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1057:
            this.txtSysCardTypeCode43 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1058:
            this.txtSysCardTypeDescrip43 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1059:
            this.txtSysCardTypeCode44 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1060:
            this.txtSysCardTypeDescrip44 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1061:
            this.txtSysCardTypeCode45 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1062:
            this.txtSysCardTypeDescrip45 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1063:
            this.txtSysCardTypeCode46 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1064:
            this.txtSysCardTypeDescrip46 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1065:
            this.txtSysCardTypeCode47 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1066:
            this.txtSysCardTypeDescrip47 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1067:
            this.txtSysCardTypeCode48 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1068:
            this.txtSysCardTypeDescrip48 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1069:
            this.txtSysCardTypeCode49 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1070:
            this.txtSysCardTypeDescrip49 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1071:
            this.txtSysCardTypeCode50 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1072:
            this.txtSysCardTypeDescrip50 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1073:
            this.txtSysCardTypeCode51 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1074:
            this.txtSysCardTypeDescrip51 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1075:
            this.txtSysCardTypeCode52 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1076:
            this.txtSysCardTypeDescrip52 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1077:
            this.txtSysCardTypeCode53 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1078:
            this.txtSysCardTypeDescrip53 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1079:
            this.txtSysCardTypeCode54 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1080:
            this.txtSysCardTypeDescrip54 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1081:
            this.txtSysCardTypeCode55 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1082:
            this.txtSysCardTypeDescrip55 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1083:
            this.txtSysCardTypeCode56 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1084:
            this.txtSysCardTypeDescrip56 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1085:
            this.txtSysCardTypeCode57 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1086:
            this.txtSysCardTypeDescrip57 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1087:
            this.txtSysCardTypeCode58 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1088:
            this.txtSysCardTypeDescrip58 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1089:
            this.txtSysCardTypeCode59 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1090:
            this.txtSysCardTypeDescrip59 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1091:
            this.txtSysCardTypeCode60 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1092:
            this.txtSysCardTypeDescrip60 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1093:
            this.txtSysCardTypeCode61 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1094:
            this.txtSysCardTypeDescrip61 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1095:
            this.txtSysCardTypeCode62 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1096:
            this.txtSysCardTypeDescrip62 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1097:
            this.txtSysCardTypeCode63 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1098:
            this.txtSysCardTypeDescrip63 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1099:
            this.txtSysCardTypeCode64 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1100:
            this.txtSysCardTypeDescrip64 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1101:
            this.TabCardDefaults = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1102:
            this.txtListSiteID = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1103:
            this.cmbAcctType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1104:
            this.btnacctreassign = ((System.Windows.Controls.Button)(target));
            return;
            case 1105:
            this.cmbCardType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1106:
            this.btncardreassign = ((System.Windows.Controls.Button)(target));
            return;
            case 1107:
            this.SiteInfo = ((System.Windows.Controls.ListBox)(target));
            return;
            case 1108:
            this.TabCards = ((System.Windows.Controls.TabControl)(target));
            return;
            case 1109:
            this.TabCardConfig = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1110:
            this.grdCardconfig = ((System.Windows.Controls.Grid)(target));
            return;
            case 1111:
            this.cmbAcct = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1112:
            this.cmbcrdtype = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1113:
            this.crdstatus = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1114:
            this.txtcardID = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1115:
            this.txtName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1116:
            this.txtShtName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1117:
            this.cmbPrdRestrictions = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1118:
            this.cmdqtyrest = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1119:
            this.cmbreson = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1120:
            this.txtOdom = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1121:
            this.rbtexpir = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1122:
            this.dtpexpir = ((System.Windows.Controls.DatePicker)(target));
            
            #line 2579 "Accessories.xaml"
            this.dtpexpir.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.dtpexpir_MouseRightButtonDown);
            
            #line default
            #line hidden
            
            #line 2579 "Accessories.xaml"
            this.dtpexpir.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.dtpexpir_MouseRightButtonUp);
            
            #line default
            #line hidden
            return;
            case 1123:
            this.txtPin = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1124:
            this.txtusrdefa = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1125:
            this.txtusrdefb = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1126:
            this.txtdlyAlloc = ((System.Windows.Controls.TextBox)(target));
            
            #line 2608 "Accessories.xaml"
            this.txtdlyAlloc.LostFocus += new System.Windows.RoutedEventHandler(this.txtdlyAlloc_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1127:
            this.txtmnthAlloc = ((System.Windows.Controls.TextBox)(target));
            
            #line 2637 "Accessories.xaml"
            this.txtmnthAlloc.LostFocus += new System.Windows.RoutedEventHandler(this.txtmnthAlloc_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1128:
            this.txtestMpg = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1129:
            this.txtmpgRange = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1130:
            this.ckbsndLang = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1131:
            this.ckbcrdupdate = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1132:
            this.ckbmisentry = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1133:
            this.ckbodomentryu = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1134:
            this.ckbchipKey = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1135:
            this.ckbsites = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1136:
            this.cmdbFuelZone = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1137:
            this.txtNotes = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1138:
            this.TabVerifyPrompts = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1139:
            this.grdCardPrompts = ((System.Windows.Controls.Grid)(target));
            return;
            case 1140:
            this.txtprmtsqe = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1141:
            this.cmbltr1 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1142:
            this.txtentry1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1143:
            this.cmbltr2 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1144:
            this.txtenty2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1145:
            this.cmbltr3 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1146:
            this.txtenty3 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1147:
            this.TabFSCACCOUNT = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1148:
            this.grdCardChipKey = ((System.Windows.Controls.Grid)(target));
            return;
            case 1149:
            this.txtwrnglmt = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1150:
            this.txtnofullmt = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1151:
            this.cmnlwrOdom = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1152:
            this.cmbuprlmt = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1153:
            this.cmbdlyfuel = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1154:
            this.cmbmthfrce = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1155:
            this.cmbAssignAccType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1156:
            this.cmbAssignType = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1157:
            this.grdCardData = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 1158:
            this.TabFuelZones = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1159:
            this.grdAcctinfo = ((System.Windows.Controls.Grid)(target));
            return;
            case 1160:
            this.txtZoneName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1161:
            this.grdSiteinfoData = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 1163:
            this.TabPriceZones = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1164:
            this.txtPriceZoneName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1165:
            this.grdPriceZoneSiteinfoData = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 1167:
            this.TabConfigTool = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1168:
            this.btnConfigSave = ((System.Windows.Controls.Button)(target));
            return;
            case 1169:
            this.btnConfigCancel = ((System.Windows.Controls.Button)(target));
            return;
            case 1170:
            this.TabConfiguration = ((System.Windows.Controls.TabControl)(target));
            
            #line 3151 "Accessories.xaml"
            this.TabConfiguration.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.TabConfiguration_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 1171:
            this.tabPhoenixLite = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1172:
            this.txtHostAddress = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1173:
            this.txtPrinter = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1174:
            this.tabServiceEngine = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1175:
            this.TabEmail = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1176:
            this.txtPLHostAddress = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1177:
            this.txtFrom = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1178:
            this.txtTo = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1179:
            this.txtCC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1180:
            this.txtBCC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1181:
            this.txtSub = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1182:
            this.txtBody = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1183:
            this.Log = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1184:
            this.txtPath = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1185:
            this.btnBrowseSELogFile = ((System.Windows.Controls.Button)(target));
            return;
            case 1186:
            this.txtErrorLogFile = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1187:
            this.btnErrorLogFile = ((System.Windows.Controls.Button)(target));
            return;
            case 1188:
            this.textBoxExplog = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1189:
            this.btnexplog = ((System.Windows.Controls.Button)(target));
            return;
            case 1190:
            this.ckbExportAppend = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1191:
            this.textBoxdbbackup = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1192:
            this.btndbbackup = ((System.Windows.Controls.Button)(target));
            return;
            case 1193:
            this.SMTPHostAddress = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1194:
            this.txtSvcSMTP = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1195:
            this.ExportDataPath = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1196:
            this.TabChangeConfig = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1197:
            this.txtSendCmdTimeout = ((System.Windows.Controls.TextBox)(target));
            
            #line 3523 "Accessories.xaml"
            this.txtSendCmdTimeout.LostFocus += new System.Windows.RoutedEventHandler(this.txtSendCmdTimeout_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1198:
            this.txtRecCmdTimeout = ((System.Windows.Controls.TextBox)(target));
            
            #line 3550 "Accessories.xaml"
            this.txtRecCmdTimeout.LostFocus += new System.Windows.RoutedEventHandler(this.txtRecCmdTimeout_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1199:
            this.txtModemConnSleep = ((System.Windows.Controls.TextBox)(target));
            
            #line 3586 "Accessories.xaml"
            this.txtModemConnSleep.LostFocus += new System.Windows.RoutedEventHandler(this.txtModemConnSleep_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1200:
            this.txtTcpResendCardTime = ((System.Windows.Controls.TextBox)(target));
            
            #line 3618 "Accessories.xaml"
            this.txtTcpResendCardTime.LostFocus += new System.Windows.RoutedEventHandler(this.txtTcpResendCardTime_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1201:
            this.txtUpdateCard = ((System.Windows.Controls.TextBox)(target));
            
            #line 3651 "Accessories.xaml"
            this.txtUpdateCard.LostFocus += new System.Windows.RoutedEventHandler(this.txtUpdateCard_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1202:
            this.txtComModemRecTimeout = ((System.Windows.Controls.TextBox)(target));
            
            #line 3683 "Accessories.xaml"
            this.txtComModemRecTimeout.LostFocus += new System.Windows.RoutedEventHandler(this.txtComModemRecTimeout_LostFocus);
            
            #line default
            #line hidden
            return;
            case 1203:
            this.txtT500 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1204:
            this.txtT1000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1205:
            this.txtT100 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1206:
            this.txtT2000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1207:
            this.txtT200 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1208:
            this.txtT3000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1209:
            this.txtT300 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1210:
            this.txtT5000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1211:
            this.txtT400 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1212:
            this.txtT10000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1213:
            this.txtT15000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1214:
            this.txtT20000 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1215:
            this.TabPrinterConfig = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1216:
            this.txtPrinter1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1217:
            this.DatabaseCredentials = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1218:
            this.txtServername = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1219:
            this.txtDatabaseName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1220:
            this.ckbDBBackup = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 1221:
            this.DtPktStartDate = ((Xceed.Wpf.Toolkit.DateTimeUpDown)(target));
            
            #line 4099 "Accessories.xaml"
            this.DtPktStartDate.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.dtpkHireDate_MouseRightButtonDown);
            
            #line default
            #line hidden
            
            #line 4099 "Accessories.xaml"
            this.DtPktStartDate.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.dtpkHireDate_MouseRightButtonUp);
            
            #line default
            #line hidden
            return;
            case 1222:
            this.txtLogin = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1223:
            this.txtPassword = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1224:
            this.Language = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1225:
            this.cmbLanguage = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1226:
            this.tabActivation = ((System.Windows.Controls.TabItem)(target));
            
            #line 4220 "Accessories.xaml"
            this.tabActivation.AddHandler(System.Windows.Controls.Primitives.Selector.SelectedEvent, new System.Windows.RoutedEventHandler(this.tabActivation_Selected));
            
            #line default
            #line hidden
            return;
            case 1227:
            this.rbOnline = ((System.Windows.Controls.RadioButton)(target));
            
            #line 4358 "Accessories.xaml"
            this.rbOnline.Checked += new System.Windows.RoutedEventHandler(this.rbOnline_Checked);
            
            #line default
            #line hidden
            return;
            case 1228:
            this.rbOffline = ((System.Windows.Controls.RadioButton)(target));
            
            #line 4380 "Accessories.xaml"
            this.rbOffline.Checked += new System.Windows.RoutedEventHandler(this.rbOffline_Checked);
            
            #line default
            #line hidden
            return;
            case 1229:
            this.btnOnLineActivate = ((System.Windows.Controls.Button)(target));
            return;
            case 1230:
            this.btnOffLineActivate = ((System.Windows.Controls.Button)(target));
            return;
            case 1231:
            this.GrdOnline = ((System.Windows.Controls.Grid)(target));
            return;
            case 1232:
            this.txtSerialNumber = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1233:
            this.btnSearch = ((System.Windows.Controls.Button)(target));
            return;
            case 1234:
            this.txtActlastName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1235:
            this.txtActFirstName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1236:
            this.txtActCompany = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1237:
            this.txtActEmail = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1238:
            this.lblOnlineNote = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1239:
            this.txtActPhone = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1240:
            this.txtActState = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1241:
            this.txtActZipCode = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1242:
            this.cmbSecQues1 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1243:
            this.txtSQ1Ans = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1244:
            this.cmbSecQues2 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 1245:
            this.txtSecurityAnswer2 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1246:
            this.GrdOffline = ((System.Windows.Controls.Grid)(target));
            return;
            case 1247:
            this.lblProvideInstructions = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1248:
            this.lblLink = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1249:
            this.hlOfflineLink = ((System.Windows.Documents.Hyperlink)(target));
            
            #line 4662 "Accessories.xaml"
            this.hlOfflineLink.RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
            
            #line default
            #line hidden
            return;
            case 1250:
            this.hlinkBlock = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1251:
            this.lblSerialNo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1252:
            this.lblOfflineSerialNo = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1253:
            this.lblMacAddress = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1254:
            this.txtMacAddress = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1255:
            this.lblMacAddressInstruct = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1256:
            this.lblInputString = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1257:
            this.txtInputString = ((System.Windows.Controls.TextBox)(target));
            return;
            case 1258:
            this.lblActivationDataInstruct = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 1259:
            this.Readme = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1260:
            this.btnReadme = ((System.Windows.Controls.Button)(target));
            
            #line 4815 "Accessories.xaml"
            this.btnReadme.Click += new System.Windows.RoutedEventHandler(this.btnReadme_Click);
            
            #line default
            #line hidden
            return;
            case 1261:
            this.TabMigration = ((System.Windows.Controls.TabItem)(target));
            return;
            case 1262:
            this.btnMigration = ((System.Windows.Controls.Button)(target));
            
            #line 4830 "Accessories.xaml"
            this.btnMigration.Click += new System.Windows.RoutedEventHandler(this.btnMigration_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
