int stubs_placeholder;
