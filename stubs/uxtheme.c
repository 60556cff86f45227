/*
 * Stand-in for the Windows library uxtheme (not a real theming engine).
 * DalritiaForm calls SetWindowTheme on every control; Mono has no uxtheme, so this
 * libuxtheme.so lets those windows open. Mono draws its own controls, so the call
 * has nothing to change and reports success (S_OK), as the Windows function does.
 */
int SetWindowTheme(void *hwnd, const void *sub_app_name, const void *sub_id_list)
{
    (void)hwnd;
    (void)sub_app_name;
    (void)sub_id_list;
    return 0;
}
