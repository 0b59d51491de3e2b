// Row highlight of the statistics grids.
function prettyDG_changeBackColor(row, on) {
	row.style.backgroundColor = on ? "#edeef4" : "";
}

// Opens the date picker for the start (1) or end (2) date of the custom range.
function pickDate(which, field) {
	window.open("Utils/DatePicker.aspx?date=" + which + "&field=forms[0]." + field, "_blank", "width=260,height=240,resizable=yes");
}

// Called by the date picker: a postback, on which the page reads the custom range.
function refresh() {
	__doPostBack("", "");
}

// A user chosen in the tree becomes the user of the pages.
function ob_OnNodeSelect(id, html) {
	if (id.indexOf("cmu") >= 0)
		pb_post("select", html + "#" + id, function () { location.href = location.pathname; });
}
