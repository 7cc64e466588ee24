-- Base.ViSealedDB: the tables ViLua.AddViSealed* fill with the C# data tables, by type name.
ViSealedDB = {}
ViSealedXMLDB = {}
ViSealedXMLHashDB = {}

-- Called with each table's entry once its C# list is stored under csList; the list is read
-- from there as it is.
function ProcessViSealedDB(luaListTable)
end
