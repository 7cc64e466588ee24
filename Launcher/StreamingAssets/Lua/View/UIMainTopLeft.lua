-- View.UIMainTopLeft: the script of the main window's top-left group (a LuaComponent on
-- P_UIMain/Anchors/AnchorTopLeft; transform is that object). UIMainComponent calls Refresh after it
-- resizes the next-day login button and when the grow/shrink buttons change; the group's placement is
-- art the repo doesn't hold, so Refresh has nothing to move.
function Refresh()
end
