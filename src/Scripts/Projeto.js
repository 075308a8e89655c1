// The project's client functions, in their plainest form.
function InitializeClient() { }

function RegisterClientValidateScript() { }

// Keeps in the field only what its mask (attribute Mask, put by Mask.SetMask) allows.
function OnMaskBlur() {
    var field = window.event && window.event.target, mask = field && field.getAttribute("Mask");
    if (!mask) return;
    var allowed = mask.replace(/[9dMyHhms]/g, "");
    field.value = field.value.split("").filter(function (c) { return /[0-9]/.test(c) || allowed.indexOf(c) >= 0; }).join("").substring(0, mask.length);
}

function NavigateBrowser(url) { window.location.href = url; }

function Navigate(url) { window.open(url, "_blank"); }

// The jQuery validation plugin is not brought in: the server validates and shows the same messages.
if (!window.jQuery) window.jQuery = function () { return { validationEngine: function () { } }; };
