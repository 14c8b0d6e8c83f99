// Shows the "checking" image in place of a check password button's image while the page posts back to check the password
function ShowADCheckImage(buttonID) {
    var button = document.getElementById(buttonID);
    button.src = button.src.replace("checkpassword.png", "checking.png");
}

function ShowADCheckImage1() {
    ShowADCheckImage("CheckPasswordButton1");
}

function ShowADCheckImage2() {
    ShowADCheckImage("CheckPasswordButton2");
}
