window.consoleShared = {
	focus: function ( element ) {
		element.focus();
	}
};
