namespace GenericUIList
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlNativePlace;

        protected global::System.Web.UI.WebControls.CheckBoxList chkHobbies;

        protected global::System.Web.UI.WebControls.RadioButtonList rbGender;
    }
}
