// いま表示している画面は姉妹機種 GTX の定義を使う（GTX の画面がセッションに置く値と同じ型になる）
global using displayForms = Selrinia.GTX.displayForms;
