/*
 * Holds every UI and mission string as static three-entry arrays, one slot per language: index 0
 * English, 1 Vietnamese, 2 Russian. Callers pick a text by indexing an array with the current
 * language number, as the shop does with Func._instance.LanguageI, so every array must keep the
 * same slot order. Nothing here is instance data; the class only groups shared fields.
 */
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, so it needs no scene object; its fields are reached through
/// the type name alone.
/// </summary>
public class LanguageData
{
    /// <summary>
    /// Empty constructor; an instance gives access to nothing the static fields don't already
    /// offer.
    /// </summary>
    public LanguageData() { }

    /// <summary>
    /// General UI labels, assigned by the type initializer, so they are ready on first access. A
    /// language index outside 0 to 2 throws IndexOutOfRangeException. Adding a language therefore
    /// means appending a fourth entry to every array here, in the mission block and in the hint
    /// block, or indexing any array that lacks it fails. Casing differs by entry, e.g. Coins[0] is
    /// "COINS" while Select[0] is "select", and the shown text keeps the case stored here.
    /// </summary>
    public static string[]
        Tap_To_Start = { "Tap to Start", "Chạm vào để bắt đầu", "Нажмите, чтобы начать" },
        Free = { "Free", "Miễn Phí", "Бесплатно" },
        Shop = { "Shop", "Cửa Hàng", "Магазин"},
        Coins = { "COINS" , "Vàng", "монет"},
        Pen = { "PEN", "Bút", "Ручка"},
        Buy = { "BUY", "Mua", "Купить" },
        Using = { "Using", "Đang dùng", "Использовать" },
        Use = { "Use", "Sử dụng", "Использование" },
        Select = { "select", "lựa chọn", "Выбрать" },
        Level = { "level", "cấp độ", "Уровень" } ;

    #region("mission")
    /// <summary>
    /// Fifty-two mission descriptions held as separate named fields rather than one array, so code
    /// cannot loop over them or pick one by number without mapping each number to its field.
    /// Several entries hold identical text, e.g. Mission27 and Mission28, yet each is its own
    /// array, so editing one leaves the other unchanged. Some entries keep trailing spaces, e.g.
    /// Mission12[0] and Mission47[0], and reach the label with them.
    /// </summary>
    public static string[]
        Mission1 = { "Make the line hit to ground", "Làm một dòng kẻ chạm đất", "Сделать линию попадать на землю" },
        Mission2 = { "Take 3 balls into the cup", "Đưa 3 quả bóng vào trong cốc", "Выберите 3 шара в чашку" },
        Mission3 = { "Lift the ball off the ground", "Nhấc quả bóng khỏi mặt đất", "Поднимите шар с земли"},
        Mission4 = { "Make two Magnet hit each other", "Làm hai viên nam châm chạm nhau", "Сделать два Магнита попавшими друг в друга" },
        Mission5 = { "Make the ball get into the cup", "Cho quả bóng vào trong cốc", "Сделать мяч попасть в чашку" },
        Mission6 = { "Make an object hit the red wall", "Làm một vật chạm tường đỏ", "Сделать объект попать в красную стену" },
        Mission7 = { "Take the ball out of the cup", "Lấy quả bóng khỏi cốc", "Выньте мяч из чашки" },
        Mission8 = { "Make the ball get into the same color cup","Đưa quả bóng vào đúng cốc màu giống nhau", "Сделать шар в ту же чашку цвета" },
        Mission9 = { "Make an object get into the cup","Làm một vật vào trong cốc","Сделать объект попасть в чашку" },
        Mission10 = { "Make the ball hit the red zone", "Đưa quả bóng chạm vào vùng màu đỏ", "Сделать мяч попасть в красную зону" },
        Mission11 = { "Make the ball hit the ground","Làm quả bóng chạm đất","Сделать мяч попасть в землю"},
        Mission12 = { "Keep the ball in the swing ","Giữ quả bóng trên xích đu", "Держите мяч в качелях"},
        Mission13 = { "Pick the ball out of the circle", "Lấy quả bóng ra ngoài", "Выбейте мяч из круга"},
        Mission14 = { "Make the magnets touch each other", "Làm nam châm chạm nhau", "Сделать магниты касаться друг друга" },
        Mission15 = { "Make everything hit the ground","Làm tất cả mọi vật chạm đất","Сделать все попасть в землю"},
        Mission16 = { "Make the circle hit the left wall", "Làm vòng tròn chạm tường trái", "Сделать круг попасть в левую стену" },
        Mission17 = { "Make the ball get into the cup","Làm quả bóng vào trong cốc", "Сделать мяч попасть в чашку" },
        Mission18 = { "Make the magnet ball into the cup","Đưa viên bi nam châm vào cốc","Сделать магнитный шар в чашку"},
        Mission19 = { "Make the magnet ball hit the ground", "Làm viên nam châm chạm đất", "Сделать магнитный шар ударить в землю" },
        Mission20 = { "Make the ball into the cup", "Đưa quả bóng vào cốc", "Сделать мяч в чашку"},
        Mission21 = { "Make the ball hit the left wall", "Làm quả bóng chạm tường trái", "Сделать мяч ударить в левую стену" },
        Mission22 = { "Make the magnet hit the ground", "Làm viên nam châm chạm đất", "Сделать магнит ударить в землю"},
        Mission23 = { "Make the magnet hit the left wall", "Làm viên nam châm chạm tường trái", "Сделать магнит ударить в левую стену"},
        Mission24 = { "Make two magnet ball hit the ground", "Làm hai viên nam châm chạm đất", "Сделать два магнита мяч ударить о землю"},
        Mission25 = { "Make the magnet ball hit the blue wall", "Làm viên nam châm chạm tường xanh", "Сделать магнит мяч ударить в синую стену" },
        Mission26 = { "Make the ball hit the left wall", "Làm quả bóng chạm tường trái", "Сделать мяч ударить в левую стену" },
        Mission27 = { "Make two Magnet balls hit the ground", "Làm hai viên nam châm chạm đất","Сделать два магнита шарики ударить в землю"},
        Mission28 = { "Make two Magnet balls hit the ground", "Làm hai viên nam châm chạm đất", "Сделать два магнита шарики ударить в землю" },
        Mission29 = { "Make the ball get into the same colour cup", "Đưa quả bóng vào đúng cốc màu giống nhau", "Сделать мяч попасть в тот же цвет чашки" },
        Mission30 = { "Make the ball eat minimum 10 coin", "Ăn đc ít nhất 10 đồng Vàng", "Сделать мяч ест минимум 10 монет"},
        Mission31 = { "Make the ball get into the cup", "Đưa quả bóng vào trong cốc","Сделать мяч попасть в чашку"},
        Mission32 = { "Make the ball get into the same colour cup", "Đưa quả bóng vào đúng cốc màu giống nhau","Сделать мяч попасть в тот же цвет чашки"},
        Mission33 = { "Make the ball get into the cup", "Đưa quả bóng vào trong cốc","Сделать мяч попасть в чашку"},
        Mission34 = { "Make the ball hit the blue Wall", "Làm quả bóng chạm vào tường xanh", "Сделать мяч ударить в синую стену" },
        Mission35 = { "Make the box into the green zone", "Đưa hộp vào vùng màu xanh", "Сделать коробку в зеленой зоне" },
        Mission36 = { "Make two objects hit each other and go to the properly color zone","Làm hai vật chạm nhau và về đúng vùng màu tương ứng","Сделайте два объекта попадать друг в друга и перейдите в правильную цветовую зону"},
        Mission37 = { "Make the ball hit all the color wall", "Làm quả bóng chạm tất cả tường màu" ,"Сделать мяч ударить по всей цветной стене"},
        Mission38 = { "Make the ball get into the cup", "Đưa quả bóng vào trong cốc", "Сделать мяч попасть в чашку" },
        Mission39 = { "Make the ball hit all the color Wall", "Làm quả bóng chạm tất cả tường màu", "Сделать мяч ударить по всей цветной стене"},
        Mission40 = { "Make the box hit the ground", "Làm hộp chạm đất", "Сделать коробку ударить в землю" },
        Mission41 = { "Get all the wood out of the water", "Lấy hết gỗ ra khỏi mặt nước", "Вытащите всю древесину из воды"},
        Mission42 = { "Make the TNT box into the correct zone", "Đưa hộp TNT vào đúng vùng","Сделать ящик TNT в нужную зону"},
        Mission43 = { "Make the ball hit the pinwheel and hit the ground","Làm quả bóng chạm chong chóng và chạm đất", "Сделайте мяч ударить в вентилятор и в землю"},
        Mission44 = { "Make the ball hit the left wall","Làm quả bóng chạm tường bên trái", "Сделать мяч ударить в левую стену"},
        Mission45 = { "Make two balls into the zone", "Làm 2 quả bóng vào trong vùng","Сделайте два шара в зону"},
        Mission46 = { "Make the ball into the same color cup", "Đưa quả bóng vào đúng cốc tương ứng","Сделайте шар в ту же чашку цвета"},
        Mission47 = { "Make the ball into the same zone ","Đưa quả bóng vào đúng vùng tương ứng", "Сделать мяч в той же зоне"},
        Mission48 = { "Make the ball pass all the color before the ball hit the ground","Đưa quả bóng qua các vùng màu trước khi nó chạm đất", "Сделайте мяч пройти все цвета, прежде чем мяч ударился о земле"},
        Mission49 = { "Make the wood into the zone", "Đẩy viên gỗ vào trong vùng", "Сделайте древесину в зону"},
        Mission50 = { "Make the pinwheel by clockwise direction", "Quay chong chóng theo chiều kim đồng hồ", "Установите вентилятор по часовой стрелке"},
        Mission51 = { "Make two balls into the correct zone", "Đưa quả bóng về đúng vị trí", "Сделайте два шара в правильной зоне"},
        Mission52 = { "Make the ball into the same zone", "Đưa quả bóng về đúng vị trí","Сделать мяч в той же зоне"};
    #endregion

    /// <summary>
    /// Hint prompt, its answer labels and the coin-bonus label, under the same three-slot index
    /// rule as above. Slot 0 of Yes and No is upper-case while the other languages are not, so each
    /// language's casing comes from its own entry. Adding a language means adding a slot here too,
    /// or a hint dialog in that language throws when it reads these arrays.
    /// </summary>
    public static string[]
        Hintlbl = { "Do you want to watch video to get hint?", "Bạn có muốn xem video để xem gợi ý", "Вы хотите посмотреть видео, чтобы получить подсказку" },
        Yes = { "YES", "Có", "Да" },
        No = { "NO", "Không", "Нет" },
        x50Coin = { "x 50% coins", "x50% vàng", "x 50% монет" };
}
