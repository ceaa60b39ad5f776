/*
 * Stand-in for Windows' user32.dll, which Mono lacks: PostMessage and GetForegroundWindow
 * do their work through Mono's own Windows Forms, called through Mono's embedding API from
 * inside the running program. Built as libuser32.so beside the assemblies,
 * where Mono finds it for DllImport("user32.dll").
 */
#include <stdint.h>
#include <mono/metadata/class.h>
#include <mono/metadata/image.h>
#include <mono/metadata/object.h>

static MonoObject *call_forms(const char *class_name, const char *method_name, int argc, void **args)
{
    MonoImage *forms = mono_image_loaded("System.Windows.Forms");
    MonoClass *klass = mono_class_from_name(forms, "System.Windows.Forms", class_name);
    MonoMethod *method = mono_class_get_method_from_name(klass, method_name, argc);
    return mono_runtime_invoke(method, NULL, args, NULL);
}

intptr_t PostMessage(intptr_t hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    void *args[] = { &hWnd, &msg, &wParam, &lParam };
    return *(MonoBoolean *)mono_object_unbox(call_forms("XplatUI", "PostMessage", 4, args));
}

intptr_t GetForegroundWindow(void)
{
    return *(intptr_t *)mono_object_unbox(call_forms("XplatUI", "GetActive", 0, NULL));
}
