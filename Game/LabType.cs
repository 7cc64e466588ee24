/// <summary>
/// Label styles with None at zero, then currency, experience, titles, contents, tabs, levels,
/// buttons and gradient variants.
/// </summary>
public enum LabType
{
	None,
	JinBiGold,
	JinBi,
	ZuanShi,
	DaQianBi,
	Exp,
	Up,
	Down,
	FirstTittle,
	SecondTittle,
	ThirdTittle,
	FirstContent,
	SecondContent,
	ThirdContent,
	FightPower,
	UnSelectTab,
	SelectTab,
	Level,
	BeforeChange,
	AfterChage,
	Button,
	GreyButton,
	GreyLabel,
	RedLabel,
	GreyLabelGradient,
	ButtonNoramlLabelGradient,
	LabelGradient
}
