/// <summary>
/// Values stored in the "categoryType" pref: the open section of the market, or panelMain when
/// none is open.
/// </summary>
public enum enumCategoryType
{
    proteinCategory,
    labaniyatCategory,
    Khoshkbar,
    tanaghol,
    panelMain
}

/// <summary>
/// Index of a section's customer panel and its per-section branches; liquidMilk is the labaniyat
/// section.
/// </summary>
public enum eInternalCategory
{
    protein,
    liquidMilk,
    Khoshkbar,
    tanaghol
}
