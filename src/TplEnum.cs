/*
 * Two enumerations classify template tree items by nesting level and by kind; the previewer picks
 * controls by kind.
 */
namespace VisualTemplateEditor
{
	public enum TplItemLevel
	{
		TemplateSet,
		Template,
		UIElement
	}

	public enum TplItemType
	{
		Undefined,
		Template,
		System,
		Appliction,
		Extension,
		Procedure,
		Code,
		Control,
		Group,
		At,
		Sheet,
		Tab,
		Boxed,
		Button,
		Enable,
		Prompt,
		Display,
	}
}
