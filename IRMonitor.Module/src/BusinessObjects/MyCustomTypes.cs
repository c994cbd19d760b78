/*
 * Declares two enumerations whose values carry an image name and a caption in attributes, for the
 * DevExpress presentation layer to show each value as an icon with a label.
 * EnumFilteringCriterionImage lists image names. Each is mirrored by a member of the same spelling
 * and given a blank caption, so choosing a value amounts to choosing a picture.
 * SubjektZaznamTypeEnum holds the checking status of a subject against IR in four ordered steps,
 * each with its own icon and Czech caption. Neither type holds state or logic; all of their
 * behaviour comes from the attributes.
 */
using DevExpress.Xpo;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
	/// <summary>
	/// Members have no explicit values, so each gets its declaration position counting from zero:
	/// Action_AboutInfo is 0, Action_Cancel is 1, and so on. Inserting, deleting or reordering a
	/// member shifts the number of every later one. That would change the meaning of any value
	/// already stored or passed around as an integer. Append new entries at the end if numbers must
	/// stay stable.
	/// </summary>
	public enum EnumFilteringCriterionImage
	{
		/// <summary>
		/// Every member follows one pattern: ImageName repeats the identifier exactly, and
		/// DisplayName is a single space. The space is a non-empty caption, so the value shows no
		/// text next to its image instead of a caption built from the identifier. The ImageName
		/// string, not the identifier, selects the picture, so keep the two in step when adding
		/// entries.
		/// </summary>
		[ImageName("Action_AboutInfo")]
		[DisplayName(" ")]
		Action_AboutInfo,
		[ImageName("Action_Cancel")]
		[DisplayName(" ")]
		Action_Cancel,
		[ImageName("Action_Clear")]
		[DisplayName(" ")]
		Action_Clear,
		[ImageName("Action_CloneMerge_Clone_Object")]
		[DisplayName(" ")]
		Action_CloneMerge_Clone_Object,
		[ImageName("Action_CloneMerge_Merge_Object")]
		[DisplayName(" ")]
		Action_CloneMerge_Merge_Object,
		[ImageName("Action_Close")]
		[DisplayName(" ")]
		Action_Close,
		[ImageName("Action_CloseAllWindows")]
		[DisplayName(" ")]
		Action_CloseAllWindows,
		[ImageName("Action_Debug_Breakpoint_Toggle")]
		[DisplayName(" ")]
		Action_Debug_Breakpoint_Toggle,
		[ImageName("Action_Debug_Start")]
		[DisplayName(" ")]
		Action_Debug_Start,
		[ImageName("Action_Debug_Step")]
		[DisplayName(" ")]
		Action_Debug_Step,
		[ImageName("Action_Debug_Stop")]
		[DisplayName(" ")]
		Action_Debug_Stop,
		[ImageName("Action_Delete")]
		[DisplayName(" ")]
		Action_Delete,
		[ImageName("Action_Deny")]
		[DisplayName(" ")]
		Action_Deny,
		[ImageName("Action_Deny_Set")]
		[DisplayName(" ")]
		Action_Deny_Set,
		[ImageName("Action_Edit")]
		[DisplayName(" ")]
		Action_Edit,
		[ImageName("Action_EditModel")]
		[DisplayName(" ")]
		Action_EditModel,
		[ImageName("Action_Exit")]
		[DisplayName(" ")]
		Action_Exit,
		[ImageName("Action_FileAttachment_Attach")]
		[DisplayName(" ")]
		Action_FileAttachment_Attach,
		[ImageName("Action_Filter")]
		[DisplayName(" ")]
		Action_Filter,
		[ImageName("Action_Grand_Totals_Column")]
		[DisplayName(" ")]
		Action_Grand_Totals_Column,
		[ImageName("Action_Grand_Totals_Row")]
		[DisplayName(" ")]
		Action_Grand_Totals_Row,
		[ImageName("Action_Grant")]
		[DisplayName(" ")]
		Action_Grant,
		[ImageName("Action_Grant_Set")]
		[DisplayName(" ")]
		Action_Grant_Set,
		[ImageName("Action_Hide_Chart")]
		[DisplayName(" ")]
		Action_Hide_Chart,
		[ImageName("Action_HideItemFromDashboard")]
		[DisplayName(" ")]
		Action_HideItemFromDashboard,
		/// <summary>
		/// Action_Change_State and the two Action_Chart_ entries after it sit after
		/// Action_HideItemFromDashboard, not in plain alphabetical place. Order has no effect on
		/// lookup by image name, but moving them would renumber every member that follows.
		/// </summary>
		[ImageName("Action_Change_State")]
		[DisplayName(" ")]
		Action_Change_State,
		[ImageName("Action_Chart_Options")]
		[DisplayName(" ")]
		Action_Chart_Options,
		[ImageName("Action_Chart_ShowDesigner")]
		[DisplayName(" ")]
		Action_Chart_ShowDesigner,
		[ImageName("Action_ChooseSkin")]
		[DisplayName(" ")]
		Action_ChooseSkin,
		[ImageName("Action_Inline_Edit")]
		[DisplayName(" ")]
		Action_Inline_Edit,
		[ImageName("Action_Inline_New")]
		[DisplayName(" ")]
		Action_Inline_New,
		[ImageName("Action_LinkUnlink_Link")]
		[DisplayName(" ")]
		Action_LinkUnlink_Link,
		[ImageName("Action_LinkUnlink_Unlink")]
		[DisplayName(" ")]
		Action_LinkUnlink_Unlink,
		[ImageName("Action_Logoff")]
		[DisplayName(" ")]
		Action_Logoff,
		[ImageName("Action_Navigation_History_Back")]
		[DisplayName(" ")]
		Action_Navigation_History_Back,
		[ImageName("Action_Navigation_History_Forward")]
		[DisplayName(" ")]
		Action_Navigation_History_Forward,
		[ImageName("Action_Navigation_Next_Object")]
		[DisplayName(" ")]
		Action_Navigation_Next_Object,
		[ImageName("Action_Navigation_Previous_Object")]
		[DisplayName(" ")]
		Action_Navigation_Previous_Object,
		[ImageName("Action_NavigationBar")]
		[DisplayName(" ")]
		Action_NavigationBar,
		[ImageName("Action_New")]
		[DisplayName(" ")]
		Action_New,
		[ImageName("Action_Open")]
		[DisplayName(" ")]
		Action_Open,
		[ImageName("Action_Open_Object")]
		[DisplayName(" ")]
		Action_Open_Object,
		[ImageName("Action_OrganizeDashboard")]
		[DisplayName(" ")]
		Action_OrganizeDashboard,
		[ImageName("Action_Paste")]
		[DisplayName(" ")]
		Action_Paste,
		[ImageName("Action_PauseRecording")]
		[DisplayName(" ")]
		Action_PauseRecording,
		[ImageName("Action_PopupWindowShowAction")]
		[DisplayName(" ")]
		Action_PopupWindowShowAction,
		[ImageName("Action_Printing_PageSetup")]
		[DisplayName(" ")]
		Action_Printing_PageSetup,
		[ImageName("Action_Printing_Print")]
		[DisplayName(" ")]
		Action_Printing_Print,
		[ImageName("Action_Refresh")]
		[DisplayName(" ")]
		Action_Refresh,
		[ImageName("Action_Reload")]
		[DisplayName(" ")]
		Action_Reload,
		[ImageName("Action_Report_Object_Inplace_Preview")]
		[DisplayName(" ")]
		Action_Report_Object_Inplace_Preview,
		[ImageName("Action_Report_ShowDesigner")]
		[DisplayName(" ")]
		Action_Report_ShowDesigner,
		[ImageName("Action_ResetPassword")]
		[DisplayName(" ")]
		Action_ResetPassword,
		[ImageName("Action_ResumeRecording")]
		[DisplayName(" ")]
		Action_ResumeRecording,
		[ImageName("Action_Search")]
		[DisplayName(" ")]
		Action_Search,
		[ImageName("Action_Search_Object_FindObjectByID")]
		[DisplayName(" ")]
		Action_Search_Object_FindObjectByID,
		[ImageName("Action_Security_ChangePassword")]
		[DisplayName(" ")]
		Action_Security_ChangePassword,
		[ImageName("Action_ShowItemOnDashboard")]
		[DisplayName(" ")]
		Action_ShowItemOnDashboard,
		[ImageName("Action_SimpleAction")]
		[DisplayName(" ")]
		Action_SimpleAction,
		[ImageName("Action_SingleChoiceAction")]
		[DisplayName(" ")]
		Action_SingleChoiceAction,
		[ImageName("Action_Sorting_Ascending")]
		[DisplayName(" ")]
		Action_Sorting_Ascending,
		[ImageName("Action_Sorting_Descending")]
		[DisplayName(" ")]
		Action_Sorting_Descending,
		[ImageName("Action_StateMachine")]
		[DisplayName(" ")]
		Action_StateMachine,
		[ImageName("Action_Totals_Column")]
		[DisplayName(" ")]
		Action_Totals_Column,
		[ImageName("Action_Totals_Row")]
		[DisplayName(" ")]
		Action_Totals_Row,
		[ImageName("Action_Translate")]
		[DisplayName(" ")]
		Action_Translate,
		[ImageName("Action_View_Chart")]
		[DisplayName(" ")]
		Action_View_Chart,
		[ImageName("Action_WindowList")]
		[DisplayName(" ")]
		Action_WindowList,
		[ImageName("Action_Workflow_Activate")]
		[DisplayName(" ")]
		Action_Workflow_Activate,
		[ImageName("Action_Workflow_Deactivate")]
		[DisplayName(" ")]
		Action_Workflow_Deactivate,
		[ImageName("Action_Workflow_ShowWorkflowInstances")]
		[DisplayName(" ")]
		Action_Workflow_ShowWorkflowInstances,
		[ImageName("ActionContainerBarItem")]
		[DisplayName(" ")]
		ActionContainerBarItem,
		[ImageName("ActionGroup_EasyTestRecorder")]
		[DisplayName(" ")]
		ActionGroup_EasyTestRecorder,
		/// <summary>
		/// The BO_ block names images for kinds of business objects. Like the rest of the enum,
		/// these are only picture choices and do not link a value to any class of that name.
		/// </summary>
		[ImageName("BO_Address")]
		[DisplayName(" ")]
		BO_Address,
		[ImageName("BO_Appearance")]
		[DisplayName(" ")]
		BO_Appearance,
		[ImageName("BO_Attention")]
		[DisplayName(" ")]
		BO_Attention,
		[ImageName("BO_Audit_ChangeHistory")]
		[DisplayName(" ")]
		BO_Audit_ChangeHistory,
		[ImageName("BO_Category")]
		[DisplayName(" ")]
		BO_Category,
		[ImageName("BO_Contact")]
		[DisplayName(" ")]
		BO_Contact,
		[ImageName("BO_Contract")]
		[DisplayName(" ")]
		BO_Contract,
		[ImageName("BO_Country")]
		[DisplayName(" ")]
		BO_Country,
		/// <summary>
		/// Names ending in _v92 are separate members beside those without the suffix, each with its
		/// own ImageName string. For example, BO_Country and BO_Country_v92 are distinct values and
		/// pick distinct images.
		/// </summary>
		[ImageName("BO_Country_v92")]
		[DisplayName(" ")]
		BO_Country_v92,
		[ImageName("BO_Customer")]
		[DisplayName(" ")]
		BO_Customer,
		[ImageName("BO_Department")]
		[DisplayName(" ")]
		BO_Department,
		[ImageName("BO_Employee")]
		[DisplayName(" ")]
		BO_Employee,
		[ImageName("BO_FileAttachment")]
		[DisplayName(" ")]
		BO_FileAttachment,
		[ImageName("BO_Folder")]
		[DisplayName(" ")]
		BO_Folder,
		[ImageName("BO_Invoice")]
		[DisplayName(" ")]
		BO_Invoice,
		[ImageName("BO_Lead")]
		[DisplayName(" ")]
		BO_Lead,
		[ImageName("BO_List")]
		[DisplayName(" ")]
		BO_List,
		[ImageName("BO_Localization")]
		[DisplayName(" ")]
		BO_Localization,
		[ImageName("BO_MyDetails")]
		[DisplayName(" ")]
		BO_MyDetails,
		[ImageName("BO_Note")]
		[DisplayName(" ")]
		BO_Note,
		[ImageName("BO_Opportunity")]
		[DisplayName(" ")]
		BO_Opportunity,
		[ImageName("BO_Order")]
		[DisplayName(" ")]
		BO_Order,
		[ImageName("BO_Order_Item")]
		[DisplayName(" ")]
		BO_Order_Item,
		[ImageName("BO_Organization")]
		[DisplayName(" ")]
		BO_Organization,
		[ImageName("BO_Person")]
		[DisplayName(" ")]
		BO_Person,
		[ImageName("BO_Phone")]
		[DisplayName(" ")]
		BO_Phone,
		[ImageName("BO_PivotChart")]
		[DisplayName(" ")]
		BO_PivotChart,
		[ImageName("BO_Position")]
		[DisplayName(" ")]
		BO_Position,
		[ImageName("BO_Position_v92")]
		[DisplayName(" ")]
		BO_Position_v92,
		[ImageName("BO_Product_Group")]
		[DisplayName(" ")]
		BO_Product_Group,
		[ImageName("BO_Quote")]
		[DisplayName(" ")]
		BO_Quote,
		[ImageName("BO_Report")]
		[DisplayName(" ")]
		BO_Report,
		[ImageName("BO_Resume")]
		[DisplayName(" ")]
		BO_Resume,
		[ImageName("BO_Role")]
		[DisplayName(" ")]
		BO_Role,
		[ImageName("BO_Rules")]
		[DisplayName(" ")]
		BO_Rules,
		[ImageName("BO_Sale")]
		[DisplayName(" ")]
		BO_Sale,
		[ImageName("BO_Sale_Item")]
		[DisplayName(" ")]
		BO_Sale_Item,
		[ImageName("BO_Sale_Item_v92")]
		[DisplayName(" ")]
		BO_Sale_Item_v92,
		[ImageName("BO_Sale_v92")]
		[DisplayName(" ")]
		BO_Sale_v92,
		[ImageName("BO_Security_Permission")]
		[DisplayName(" ")]
		BO_Security_Permission,
		[ImageName("BO_Security_Permission_Object")]
		[DisplayName(" ")]
		BO_Security_Permission_Object,
		[ImageName("BO_Security_Permission_Type")]
		[DisplayName(" ")]
		BO_Security_Permission_Type,
		[ImageName("BO_Scheduler")]
		[DisplayName(" ")]
		BO_Scheduler,
		[ImageName("BO_Skull")]
		[DisplayName(" ")]
		BO_Skull,
		[ImageName("BO_State")]
		[DisplayName(" ")]
		BO_State,
		[ImageName("BO_StateMachine")]
		[DisplayName(" ")]
		BO_StateMachine,
		[ImageName("BO_Task")]
		[DisplayName(" ")]
		BO_Task,
		[ImageName("BO_User")]
		[DisplayName(" ")]
		BO_User,
		[ImageName("BO_Vendor")]
		[DisplayName(" ")]
		BO_Vendor,
		[ImageName("BO_WorkflowDefinition")]
		[DisplayName(" ")]
		BO_WorkflowDefinition,
		/// <summary>
		/// The ModelEditor_, Navigation_ and State_ entries continue the same pattern. They can be
		/// chosen here even though their names refer to other parts of the UI, because the enum
		/// carries only the image name.
		/// </summary>
		[ImageName("ModelEditor_Action_Modules")]
		[DisplayName(" ")]
		ModelEditor_Action_Modules,
		[ImageName("ModelEditor_Action_Open_Object")]
		[DisplayName(" ")]
		ModelEditor_Action_Open_Object,
		[ImageName("ModelEditor_Alphabetic")]
		[DisplayName(" ")]
		ModelEditor_Alphabetic,
		[ImageName("ModelEditor_GenerateContent")]
		[DisplayName(" ")]
		ModelEditor_GenerateContent,
		[ImageName("ModelEditor_GoToObject")]
		[DisplayName(" ")]
		ModelEditor_GoToObject,
		[ImageName("ModelEditor_Group")]
		[DisplayName(" ")]
		ModelEditor_Group,
		[ImageName("ModelEditor_Hyperlink")]
		[DisplayName(" ")]
		ModelEditor_Hyperlink,
		[ImageName("ModelEditor_IndexDown")]
		[DisplayName(" ")]
		ModelEditor_IndexDown,
		[ImageName("ModelEditor_IndexUp")]
		[DisplayName(" ")]
		ModelEditor_IndexUp,
		[ImageName("ModelEditor_Links")]
		[DisplayName(" ")]
		ModelEditor_Links,
		[ImageName("ModelEditor_ModelMerge")]
		[DisplayName(" ")]
		ModelEditor_ModelMerge,
		[ImageName("ModelEditor_RequiredProperty")]
		[DisplayName(" ")]
		ModelEditor_RequiredProperty,
		[ImageName("ModelEditor_ShowUnusableNodes")]
		[DisplayName(" ")]
		ModelEditor_ShowUnusableNodes,
		[ImageName("Navigation_Item_Dashboard")]
		[DisplayName(" ")]
		Navigation_Item_Dashboard,
		[ImageName("Navigation_Item_PivotChart")]
		[DisplayName(" ")]
		Navigation_Item_PivotChart,
		[ImageName("State_DashboardItemVisibility_Hidden")]
		[DisplayName(" ")]
		State_DashboardItemVisibility_Hidden,
		[ImageName("State_DashboardItemVisibility_Visible")]
		[DisplayName(" ")]
		State_DashboardItemVisibility_Visible,
		/// <summary>
		/// The priority images follow name order (High, Low, Normal), not any ranking. The numeric
		/// values of these members therefore say nothing about priority, and the same holds for the
		/// task and validation state images below.
		/// </summary>
		[ImageName("State_Priority_High")]
		[DisplayName(" ")]
		State_Priority_High,
		[ImageName("State_Priority_Low")]
		[DisplayName(" ")]
		State_Priority_Low,
		[ImageName("State_Priority_Normal")]
		[DisplayName(" ")]
		State_Priority_Normal,
		[ImageName("State_Task_Completed")]
		[DisplayName(" ")]
		State_Task_Completed,
		[ImageName("State_Task_Deferred")]
		[DisplayName(" ")]
		State_Task_Deferred,
		[ImageName("State_Task_InProgress")]
		[DisplayName(" ")]
		State_Task_InProgress,
		[ImageName("State_Task_NotStarted")]
		[DisplayName(" ")]
		State_Task_NotStarted,
		[ImageName("State_Task_WaitingForSomeoneElse")]
		[DisplayName(" ")]
		State_Task_WaitingForSomeoneElse,
		[ImageName("State_Validation_Invalid")]
		[DisplayName(" ")]
		State_Validation_Invalid,
		[ImageName("State_Validation_Skipped")]
		[DisplayName(" ")]
		State_Validation_Skipped,
		/// <summary>
		/// State_Validation_Valid is the last member and so has the highest implicit value. A
		/// member appended after it takes the next number without disturbing any other.
		/// </summary>
		[ImageName("State_Validation_Valid")]
		[DisplayName(" ")]
		State_Validation_Valid,
	};

    /// <summary>
    /// Values are set explicitly and spaced by ten, so their numbers stay fixed whatever the
    /// declaration order. A new status can be slotted between two existing ones, for example 15
    /// between 10 and 20, without renumbering. The numbers rise with the finding: 0 not yet
    /// checked, 10 no record, 20 record, 30 record with a new event. A test such as value &gt;=
    /// MaZaznam therefore covers both record states, 20 and 30.
    /// </summary>
    public enum SubjektZaznamTypeEnum
    {
        /// <summary>
        /// Zero is the default of any enum field, so a value that was never assigned reads as
        /// Nezkontrolovan. Its caption says the subject has not yet been checked.
        /// </summary>
        [ImageName("question")]
        [DisplayName("Subjekt zatím nebyl zkontrolován")]
        Nezkontrolovan = 0,

        /// <summary>
        /// Caption: no record in IR. The image names in this enum follow a different naming style
        /// from EnumFilteringCriterionImage and are plain strings. Renaming one of these images
        /// means editing the string here too.
        /// </summary>
        [ImageName("tick_circle")]
        [DisplayName("Nemá záznam v IR")]
        NemaZaznam = 10,

        /// <summary>
        /// Caption: has a record in IR. It uses a yellow warning image, between the tick used for
        /// 10 and the red warning used for 30.
        /// </summary>
        [ImageName("warning_yellow")]
        [DisplayName("Má záznam v IR")]
        MaZaznam = 20,

        /// <summary>
        /// Caption: has a record in IR, with a new event. As the highest value it sorts after
        /// MaZaznam when values are ordered by number. Both values mean a record exists and are
        /// told apart only by their number.
        /// </summary>
        [ImageName("red_warning")]
        [DisplayName("Má záznam v IR - nová událost")]
        MaZaznamNovaUdalost = 30,

    };
}
